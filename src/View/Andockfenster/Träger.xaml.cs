/*
 * Code-behind for a docking tool window that only loads its XAML-defined content.
 */
using ActiproSoftware.Windows.Controls.Docking;

namespace IsokorbKST.View.Andockfenster
{
    public partial class Träger : ToolWindow
    {
        public Träger()
        {
            InitializeComponent();
        }
    }
}
