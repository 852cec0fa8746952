/*
 * Code-behind for the end-plate geometry input control, which runs a permission check and loads
 * its XAML. Typed input is filtered to characters valid for a double value, and ribbon buttons
 * flip their checked state when executed. When the input grid resizes, the sketch Viewbox takes
 * its width from the hpl text box.
 */
using ActiproSoftware.Windows.Controls.Ribbon;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using Sollavex.Gemeinsam.WPF.Konverter;
using IsokorbKST.ViewModels;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using Sollavex.Gemeinsam.Allgemein;
using IsokorbKST.Zentral;
using Sollavex.Gemeinsam.WPF.ViewsVM;
using Sollavex.Gemeinsam.Logbuch;

using Sollavex.Gemeinsam.Einstellung;
using Sollavex.Produkt.Localisation;
using Button = ActiproSoftware.Windows.Controls.Ribbon.Controls.Button;
using TextBox = System.Windows.Controls.TextBox;

namespace IsokorbKST.View.Steuerelemente
{
    /// <summary>
    /// Interaktionslogik für GeoStirnplatte.xaml
    /// </summary>
    public partial class GeoStirnplatte : UserControl
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public GeoStirnplatte()
        {
            BerechtigungPrüfer.Prüfen();
            this.InitializeComponent();
        }

        private void TextBox_CheckDoubleInput(object sender, TextCompositionEventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            // Marking the event handled rejects the typed characters; the check receives the
            // current text as well as the new characters.
            e.Handled = !KonverterDouble.IstGültigesDoubleWertZeichen(textBox.Text, e.Text);
        }


        private void ToggleButton_Click(object sender, ExecuteRoutedEventArgs e)
        {
            Button button = (sender as Button);

            if (button != null)
            {
                // IsChecked is a nullable bool, so negating null keeps an indeterminate button
                // indeterminate.
                button.IsChecked = !button.IsChecked;
            }
        }

        private void EingabeGrid_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (this.IsVisible)
            {
                int borderWeight = 2;
                double maxWidth = Stirnplatte_hplTextBox.ActualWidth - borderWeight;
                // This requires the control's direct parent to be a ScrollViewer.
                if ((this.Parent as ScrollViewer).ComputedVerticalScrollBarVisibility == Visibility.Collapsed)
                {
                    // Example: a text box 300 wide gives 298, or 280 when the vertical scroll bar
                    // is collapsed.
                    maxWidth = maxWidth - 18;
                }
                SkizzeViewbox.Width = maxWidth;
            }
        }
    }
}
