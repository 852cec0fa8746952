/*
 * Code-behind for the Position docking tool window; its constructor only loads the XAML-defined
 * content through InitializeComponent.
 */
using ActiproSoftware.Windows.Controls.Docking;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace IsokorbKST.View.Andockfenster
{
    /// <summary>
    /// Interaction logic for Position.xaml
    /// </summary>
    public partial class Position : ToolWindow
    {
        
        public Position()
        {
            
            InitializeComponent();
        }
    }
}
