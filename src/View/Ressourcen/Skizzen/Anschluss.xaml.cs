/*
 * Code-behind for a WPF user control whose entire content is defined in its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IsokorbKST.View.Ressourcen.Skizzen
{
    /// <summary>
    /// Interaktionslogik für Anschluss.xaml
    /// </summary>
    public partial class Anschluss : UserControl
    {
        public Anschluss()
        {
            // Loads and builds the XAML-defined content; without this call the control shows
            // nothing.
            InitializeComponent();
        }
    }
}
