using System.Windows;

namespace IsokorbKST.View.Dialoge
{
    /// <summary>
    /// Info-Dialog: zeigt die Programminformationen.
    /// </summary>
    public partial class Info : Window
    {
        public Info()
        {
            InitializeComponent();
            Owner = Application.Current?.MainWindow;
        }
    }
}
