namespace IsokorbKST.View.Steuerelemente
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Markup;
    using Cadida.Gemeinsam.Allgemein;
    using Cadida.Gemeinsam.Logbuch;
    using Cadida.Gemeinsam.WPF.Konverter;
    using IsokorbKST.View.Ressourcen.Skizzen;
    
    
    /// <summary>
    /// GeoTraeger
    /// </summary>
    public partial class GeoTraeger : System.Windows.Controls.UserControl
    {
        
        
        public GeoTraeger()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Prüft das sich bei der Eingabe in einer Texbox, 
        /// als Wert nur Zahlen im Dezimalem- oder Ganzzahligem Format eingegeben werden
        /// 
        /// Eingaben Andere Steuerelemente: PreviewTextInput="TextBox_CheckDoubleInput"
        /// Umwandlung in Doubleeingabe im Code Behind: Double.Parse(AbstandWerteTextBox.Text, CultureInfo.InvariantCulture)
        /// Umwandlung in Doubleeingabe im XAML       : <TextBox Text="{Binding Path=MaterialZemntestigkeit, Converter={StaticResource DoubleKonverter}}" />
        /// </summary>
        private void TextBox_CheckDoubleInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            TextBox _Sender = (TextBox)sender;
            e.Handled = !KonverterDouble.IstGültigesDoubleWertZeichen(_Sender.Text, e.Text);
        }
        
        /// <summary>
        /// Prüft das sich bei der Eingabe in einer Texbox, 
        /// als Wert nur Zahlen im Ganzzahligem Format eingegeben werden
        /// </summary>
        private void TextBox_CheckIntegerInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            e.Handled = !Konverter.IstGültigerIntegerWert(e.Text);
        }
        
        /// <summary>
        /// Wenn sich das Grid neu erstellt, wird der Trägerdarstelllung an die Breite vom Steuerelement für Grunddaten eingestellt
        /// </summary>
        private void EingabeGrid_OnSizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            if (IsVisible)
            {
                int _LinksRechts = 2;
                double _neueBreite = Traeger_hnTextBox.ActualWidth - _LinksRechts;
                if ((this.Parent as ScrollViewer).ComputedVerticalScrollBarVisibility == Visibility.Collapsed)
                {
                    _neueBreite -= 18;
                }
                SkizzeViewbox.Width = _neueBreite;
            }
        }
        
        /// <summary>
        /// Wählt anhand der Hauptprofiltyps die passende Skizze aus
        /// </summary>
        private void TraegerhaupttypCombo_OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            SkizzeTrägerProfilDoppelTBreit.Visibility = Visibility.Hidden;
            SkizzeTrägerProfilDoppelTSchmall.Visibility = Visibility.Hidden;
            SkizzeTrägerProfilQuadratisch.Visibility = Visibility.Hidden;
            SkizzeTrägerProfilRund.Visibility = Visibility.Hidden;
            
            ComboBox _combo = (ComboBox)sender;
            if (_combo != null)
            {
                switch (_combo.SelectedValue?.ToString())
                {
                    case "DoppelTBreit":
                        {
                            SkizzeTrägerProfilDoppelTBreit.Visibility = Visibility.Visible;
                        }
                        break;
                    case "DoppelTSchmall":
                        {
                            SkizzeTrägerProfilDoppelTSchmall.Visibility = Visibility.Visible;
                        }
                        break;
                    case "Quadratisch":
                        {
                            SkizzeTrägerProfilQuadratisch.Visibility = Visibility.Visible;
                        }
                        break;
                    case "Rund":
                        {
                            SkizzeTrägerProfilRund.Visibility = Visibility.Visible;
                        }
                        break;
                    default:
                        {
                            Fehler.Info("TraegerhaupttypCombo_SelectionChanged: Profiltyp nicht verfügbar");
                        }
                        break;
                }
            }
        }
    }
}
