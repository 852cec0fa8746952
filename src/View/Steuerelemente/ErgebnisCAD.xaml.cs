using System.Windows.Controls;

namespace IsokorbKST.View.Steuerelemente
{
    /// <summary>
    /// Interaction logic for ErgebnisCAD.xaml
    /// </summary>
    public partial class ErgebnisCAD : UserControl
    {
        public ErgebnisCAD()
        {

            // Loads the XAML, so DockPanelMain and ErgebnisCADOhneAdapterPanel are null until this
            // runs.
            InitializeComponent();
        }
    }
}
