/*
 * Code-behind for an input control. It rejects unsuitable characters typed into numeric text boxes
 * and flips ribbon toggle buttons when they are clicked. It also keeps the sketch viewbox as wide
 * as an input text box whenever the grid resizes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using Sollavex.Gemeinsam.WPF.Konverter;
using Button = ActiproSoftware.Windows.Controls.Ribbon.Controls.Button;
using TextBox = System.Windows.Controls.TextBox;

namespace IsokorbKST.View.Steuerelemente
{
    public partial class Anschluss
    {
        public Anschluss()
        {
            InitializeComponent();
        }

        private void TextBox_CheckDoubleInput(object sender, TextCompositionEventArgs e)
        {
            var textBox = (TextBox)sender;
            // The keystroke is cancelled when the helper rejects the new character against the
            // text already present.
            e.Handled = !KonverterDouble.IstGültigesDoubleWertZeichen(textBox.Text, e.Text);
        }

        private void ToggleButton_Click(object sender, ExecuteRoutedEventArgs e)
        {
            if (sender is Button toggleButton)
            {
                // IsChecked is nullable, so an unset state stays null after negation.
                toggleButton.IsChecked = !toggleButton.IsChecked;
            }
        }

        private void EingabeGrid_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (IsVisible)
            {
                const int rand = 2;
                // The viewbox takes the text box width minus a 2-unit margin, so a 120-wide box
                // gives 118.
                var viewboxweite = ModulAussen_b1TextBox.ActualWidth - rand;

                // The direct parent must be a ScrollViewer. When no vertical scroll bar is shown,
                // a further 18 units are removed, so 118 becomes 100.
                if ((Parent as ScrollViewer).ComputedVerticalScrollBarVisibility == Visibility.Collapsed)
                {
                    viewboxweite -= 18;
                }

                SkizzeViewbox.Width = viewboxweite;
            }
        }
    }
}
