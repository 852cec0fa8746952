/*
 * Code-behind for a WPF user control that adds no logic beyond loading its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IsokorbKST.View.Ressourcen.Skizzen
{
    /// <summary>
    /// Interaktionslogik für Einwirkung.xaml
    /// </summary>
    public partial class Einwirkung : UserControl
    {
        public Einwirkung()
        {
            // Builds the element tree from the XAML, so named elements exist only after this call.
            InitializeComponent();
        }
    }
}
