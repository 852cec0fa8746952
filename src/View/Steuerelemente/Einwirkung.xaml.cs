/*
 * Code-behind for an input control. It filters numeric input and hands a typed minus sign to
 * KonverterDouble.Vorzeichenwechseln. It keeps the sketch viewbox sized to an input text box and
 * sets Lastfall2Name on the view model from ErdbebenCheckBox.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Sollavex.Gemeinsam.WPF.Konverter;
using Sollavex.Gemeinsam.WPF.Sprache;
using IsokorbKST.ViewModels;

namespace IsokorbKST.View.Steuerelemente
{
    public partial class Einwirkung
    {
        public Einwirkung()
        {
            InitializeComponent();
        }

        private void TextBox_CheckDoubleInput(object sender, TextCompositionEventArgs e)
        {
            var textBox = (TextBox)sender;
            e.Handled = !KonverterDouble.IstGültigesDoubleWertZeichen(textBox.Text, e.Text);

            // For a minus sign, the earlier decision is replaced by the result of
            // Vorzeichenwechseln, which receives the whole text box.
            if (e.Text == @"-")
            {
                e.Handled = KonverterDouble.Vorzeichenwechseln(textBox);
            }
        }

        private void EingabeGrid_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (IsVisible)
            {
                const int rand = 2;

                // A 2-unit margin is taken off, so a 120-wide box gives 118.
                var viewboxweite = LF1MomentYTextBox.ActualWidth - rand;

                // The parent must be a ScrollViewer. Without a visible vertical scroll bar, 18
                // more units are removed.
                if ((Parent as ScrollViewer).ComputedVerticalScrollBarVisibility == Visibility.Collapsed)
                {
                    viewboxweite -= 18;
                }

                SkizzeViewbox.Width = viewboxweite;
            }
        }

        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // An indeterminate check box leaves the name unchanged.
            if (!ErdbebenCheckBox.IsChecked.HasValue) return;
            var checkBoxIschecked = ErdbebenCheckBox.IsChecked.Value;
            // The DataContext must be an EinwirkungenViewModel, or this cast throws.
            var datenkontext = (EinwirkungenViewModel)DataContext;

            if (checkBoxIschecked)
            {
                // The name comes from Lokalisation, so it follows the active country-specific
                // text.
                datenkontext.Lastfall2Name =
                    Lokalisation.GebeLaenderspezifischenText(Lokalisation.Alias.Einwirkung_Lastfall2_Erdbeben);
            }
            else
            {
                datenkontext.Lastfall2Name =
                    Lokalisation.GebeLaenderspezifischenText(Lokalisation.Alias.Einwirkung_Lastfall2_Normalfall);
            }
        }
    }
}
