/*
 * Keeps the project name free of backslashes, slashes, dots and spaces. It blocks them while
 * typing and strips them from text that arrives another way. It also keeps the location combo box
 * from being left without a selection.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IsokorbKST.Properties;

namespace IsokorbKST.View.Steuerelemente
{
    /// <summary>
    /// Interaktionslogik für ProjektEigenschaften.xaml
    /// </summary>
    public partial class ProjektEigenschaften : UserControl
    {
        private string VerboteneZeichen { get; set; }

        public ProjektEigenschaften()
        {
            // Every character of this string is checked, including the spaces between the symbols,
            // so a space is forbidden as well as backslash, slash and dot.
            VerboteneZeichen = @"\ / .";
            InitializeComponent();
        }

        private void ProjektEigenschaften_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (IsVisible)
            {
            }
        }

        private void ZulassungsGrid_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (IsVisible)
            {
            }
        }

        private void ProjektOrtComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            // A selection of -1 means nothing is selected; it is replaced by the first item.
            if(cb.SelectedIndex == -1)
                cb.SelectedIndex = 0;
        }

        private void ProjektNameTextBox_OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            foreach (var c in VerboteneZeichen)
            {
                // Marking the input handled stops it before it reaches the box, so a typed chunk
                // such as "a/b" is dropped whole, not only its forbidden character.
                if (e.Text.Contains(c.ToString()))
                    e.Handled = true;
            }
        }

        private void ProjektNameTextBox_TextChanged(object sender, EventArgs e)
        {
            var projektNameStartIndex = 0;
            foreach (var c in VerboteneZeichen)
            {
                if (ProjektNameTextBox.Text.Contains(c.ToString()))
                {
                    // The caret goes to where the first removed character stood: for "ab/c" the
                    // index is 2, the text becomes "abc" and the caret sits before "c".
                    projektNameStartIndex = ProjektNameTextBox.Text.IndexOf(c);
                    ProjektNameTextBox.Text = ProjektNameTextBox.Text.Replace(c.ToString(), string.Empty);
                    ProjektNameTextBox.SelectionStart = projektNameStartIndex;
                    ProjektNameTextBox.Focus();
                }
            }
        }
    }
}
