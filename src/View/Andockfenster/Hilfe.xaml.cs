using System;
using System.IO;
using System.Windows;
using ActiproSoftware.Windows.Controls.Docking;
using Sollavex.Gemeinsam.Logbuch;
using Sollavex.Gemeinsam.WPF.Sprache;

namespace IsokorbKST.View.Andockfenster
{
    /// <summary>
    /// Hilfefenster: zeigt zum Namen eines Andockfensters oder einer Backstage-Registerkarte die Hilfeseite
    /// Hilfe\{Thema}.html neben dem Programm. Gibt es keine, sagt das Fenster es.
    /// </summary>
    public partial class Hilfe : ToolWindow
    {
        private bool _browserVersteckt;

        public Hilfe()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Zeigt die Hilfe zum Thema.
        /// </summary>
        public void GeheZu(string thema)
        {
            var seite = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Hilfe", thema + ".html");
            if (File.Exists(seite))
            {
                try
                {
                    Browser.Navigate(new Uri(seite));
                    KeineHilfe.Visibility = Visibility.Collapsed;
                    Browser.Visibility = _browserVersteckt ? Visibility.Hidden : Visibility.Visible;
                    return;
                }
                catch (Exception ex)
                {
                    Fehler.Info("Hilfe: " + seite, ex, true);
                }
            }

            KeineHilfe.Text = Lokalisation.GebeLaenderspezifischenText("Zu diesem Thema gibt es keine Hilfe:") + " " + thema;
            KeineHilfe.Visibility = Visibility.Visible;
            Browser.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Versteckt den Browser, solange die Backstage offen ist; er würde sie sonst überdecken.
        /// </summary>
        public void VersteckeBrowser()
        {
            _browserVersteckt = true;
            if (Browser.Visibility == Visibility.Visible) Browser.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Zeigt den Browser wieder.
        /// </summary>
        public void ZeigeBrowser()
        {
            _browserVersteckt = false;
            if (Browser.Visibility == Visibility.Hidden) Browser.Visibility = Visibility.Visible;
        }
    }
}
