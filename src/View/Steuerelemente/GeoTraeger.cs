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
    public class GeoTraeger : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        
        internal ActiproSoftware.Windows.Controls.Ribbon.Controls.ComboBox TraegerhaupttypCombo;
        
        internal System.Windows.Controls.CheckBox TraegerAuswahlListeCheckBox;
        
        internal ActiproSoftware.Windows.Controls.Ribbon.Controls.ComboBox TraegertypCombo;
        
        internal ActiproSoftware.Windows.Controls.Ribbon.Controls.ComboBox TraegernameCombo;
        
        internal System.Windows.Controls.TextBox Traeger_hnTextBox;
        
        internal System.Windows.Controls.TextBox Traeger_hTextBox;
        
        internal System.Windows.Controls.TextBox Traeger_bTextBox;
        
        internal System.Windows.Controls.TextBox Traeger_tTextBox;
        
        internal System.Windows.Controls.TextBox Traeger_sTextBox;
        
        internal System.Windows.Controls.TextBox Traeger_rTextBox;
        
        internal System.Windows.Controls.TextBox Traeger_uTextBox;
        
        internal System.Windows.Controls.Viewbox SkizzeViewbox;
        
        internal IsokorbKST.View.Ressourcen.Skizzen.TrägerProfilDoppelTBreit SkizzeTrägerProfilDoppelTBreit;
        
        internal IsokorbKST.View.Ressourcen.Skizzen.TrägerProfilDoppelTSchmall SkizzeTrägerProfilDoppelTSchmall;
        
        internal IsokorbKST.View.Ressourcen.Skizzen.TrägerProfilQuadratisch SkizzeTrägerProfilQuadratisch;
        
        internal IsokorbKST.View.Ressourcen.Skizzen.TrägerProfilRund SkizzeTrägerProfilRund;
        private bool _contentLoaded;
        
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
                switch (_combo.SelectedValue.ToString())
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
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/IsokorbKST;component/view/eingaben/geotraeger.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\View\Eingaben\GeoTraeger.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler)
        {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
            case 1:
            
            #line 11 "..\..\..\View\Eingaben\GeoTraeger.xaml"
            ((System.Windows.Controls.Grid)(target)).SizeChanged += new System.Windows.SizeChangedEventHandler(this.EingabeGrid_OnSizeChanged);
            
            #line default
            #line hidden
            return;
            case 2:
            this.TraegerhaupttypCombo = ((ActiproSoftware.Windows.Controls.Ribbon.Controls.ComboBox)(target));
            
            #line 42 "..\..\..\View\Eingaben\GeoTraeger.xaml"
            this.TraegerhaupttypCombo.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.TraegerhaupttypCombo_OnSelectionChanged);
            
            #line default
            #line hidden
            return;
            case 3:
            this.TraegerAuswahlListeCheckBox = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 4:
            this.TraegertypCombo = ((ActiproSoftware.Windows.Controls.Ribbon.Controls.ComboBox)(target));
            return;
            case 5:
            this.TraegernameCombo = ((ActiproSoftware.Windows.Controls.Ribbon.Controls.ComboBox)(target));
            return;
            case 6:
            this.Traeger_hnTextBox = ((System.Windows.Controls.TextBox)(target));
            
            #line 99 "..\..\..\View\Eingaben\GeoTraeger.xaml"
            this.Traeger_hnTextBox.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.TextBox_CheckDoubleInput);
            
            #line default
            #line hidden
            return;
            case 7:
            this.Traeger_hTextBox = ((System.Windows.Controls.TextBox)(target));
            
            #line 120 "..\..\..\View\Eingaben\GeoTraeger.xaml"
            this.Traeger_hTextBox.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.TextBox_CheckDoubleInput);
            
            #line default
            #line hidden
            return;
            case 8:
            this.Traeger_bTextBox = ((System.Windows.Controls.TextBox)(target));
            
            #line 142 "..\..\..\View\Eingaben\GeoTraeger.xaml"
            this.Traeger_bTextBox.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.TextBox_CheckDoubleInput);
            
            #line default
            #line hidden
            return;
            case 9:
            this.Traeger_tTextBox = ((System.Windows.Controls.TextBox)(target));
            
            #line 164 "..\..\..\View\Eingaben\GeoTraeger.xaml"
            this.Traeger_tTextBox.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.TextBox_CheckDoubleInput);
            
            #line default
            #line hidden
            return;
            case 10:
            this.Traeger_sTextBox = ((System.Windows.Controls.TextBox)(target));
            
            #line 186 "..\..\..\View\Eingaben\GeoTraeger.xaml"
            this.Traeger_sTextBox.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.TextBox_CheckDoubleInput);
            
            #line default
            #line hidden
            return;
            case 11:
            this.Traeger_rTextBox = ((System.Windows.Controls.TextBox)(target));
            
            #line 208 "..\..\..\View\Eingaben\GeoTraeger.xaml"
            this.Traeger_rTextBox.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.TextBox_CheckDoubleInput);
            
            #line default
            #line hidden
            return;
            case 12:
            this.Traeger_uTextBox = ((System.Windows.Controls.TextBox)(target));
            
            #line 230 "..\..\..\View\Eingaben\GeoTraeger.xaml"
            this.Traeger_uTextBox.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.TextBox_CheckDoubleInput);
            
            #line default
            #line hidden
            return;
            case 13:
            this.SkizzeViewbox = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 14:
            this.SkizzeTrägerProfilDoppelTBreit = ((IsokorbKST.View.Ressourcen.Skizzen.TrägerProfilDoppelTBreit)(target));
            return;
            case 15:
            this.SkizzeTrägerProfilDoppelTSchmall = ((IsokorbKST.View.Ressourcen.Skizzen.TrägerProfilDoppelTSchmall)(target));
            return;
            case 16:
            this.SkizzeTrägerProfilQuadratisch = ((IsokorbKST.View.Ressourcen.Skizzen.TrägerProfilQuadratisch)(target));
            return;
            case 17:
            this.SkizzeTrägerProfilRund = ((IsokorbKST.View.Ressourcen.Skizzen.TrägerProfilRund)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}
