/*
 * Checks for a newer installer of the running program and downloads it. The constructor starts
 * fetching a version list into the TEMP folder. A single downloader instance handles both that
 * request and the later installer download, and its one completion handler tells them apart by
 * IstVersionsAbfrage. When the list names a version number above the current build, QuellPfad is
 * set to a path built from that number. On load, a HEAD request to QuellPfad decides whether the
 * update button is enabled. A click or the automatic setting then starts the download with
 * progress display, and completion hands QuellPfad to the ProjektViewModel.
 */
using Sollavex.Gemeinsam.Allgemein;
using Sollavex.Gemeinsam.Logbuch;
using IsokorbKST.ViewModels;
using IsokorbKST.Wertelisten;
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Sollavex.Gemeinsam.WPF.Sprache;
using Sollavex.Programm.Aktualisierung;
using Sollavex.Programm.Aktualisierung.DateiDownloader;

namespace IsokorbKST.View.Steuerelemente
{
    /// <summary>
    /// Interaktionslogik für ProgrammUpdate.xaml
    /// </summary>
    public partial class ProgrammUpdate
    {
        /// <summary>
        /// Both targets are fixed in the constructor: the installer goes to ZielPfad, the version
        /// list to ZielPfadVersionsVorlage.
        /// </summary>
        private readonly string ZielPfad;
        private readonly string ZielPfadVersionsVorlage;
        /// <summary>
        /// Null until DownloadDateiCompleted finds a version above the current build in the list;
        /// the path is then built with that number in place of the placeholder text.
        /// </summary>
        private string QuellPfad { get; set; }

        /// <summary>
        /// Set true only after the installer download succeeds; Abbrechen_Click and the automatic
        /// start in UpdateAutomatisch_OnSelectionChanged both check it.
        /// </summary>
        public bool IstErfolgreich { get; set; }

        /// <summary>
        /// True once the version list names a newer version; set back to false when the list
        /// download ends incomplete.
        /// </summary>
        public bool VersionIstErfolgreich { get; set; }

        /// <summary>
        /// Decides how the next completion event is handled: true while the version list is
        /// loading, false for the installer. It is cleared after a non-null list has been read or
        /// after the list download fails.
        /// </summary>
        public bool IstVersionsAbfrage { get; set; }

        /// <summary>
        /// Every read makes a blocking network check. The result is false without any request when
        /// QuellPfad is empty or equals the path of the installed build; otherwise it is true only
        /// if the HEAD request gets a response.
        /// </summary>
        public bool IstNeuerDownloadVorhanden
        {
            get
            {
                bool istNeuerDownloadVorhanden = false;
                if (!string.IsNullOrEmpty(QuellPfad))
                    if (QuellPfad != QuellPfadAktuellInstalliert)
                    {
                        WebRequest request = WebRequest.Create(new Uri(QuellPfad));
                        // HEAD asks only for headers, so the file is not transferred just to test
                        // that it exists.
                        request.Method = "HEAD";
                        try
                        {
                            // The response is disposed at once; reaching this line is the only way
                            // the getter returns true.
                            using (request.GetResponse())
                            {
                                istNeuerDownloadVorhanden = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception, whether an unreachable path or an error status,
                            // counts as no file and is logged.
                            Fehler.Info("Keine Datei vorhanden unter Quellpfad: " + QuellPfad, ex, true);
                            istNeuerDownloadVorhanden = false;
                        }
                    }
                return istNeuerDownloadVorhanden;
            }
        }

        private int BuildNummerAktuell
        {
            get
            {
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                int build = version.Revision;
                return build;
            }
        }

        private string QuellPfadAktuellInstalliert
        {
            get
            {
                // Uses the same template as DownloadDateiCompleted; Replace substitutes each
                // occurrence of the placeholder, so both the folder and the file name get the
                // current number.
                return @"\\updateserver.example\ap$\Aktuell\BuildII|KlappbügelKST\Download\KlappbügelKST_Re_g_03_BuildII.msi".Replace(@"BuildII", BuildNummerAktuell.ToString());
            }
        }

        private int ProzentHeruntergeladen { get; set; }

        private Projekt _projekt;

        public ProgrammUpdate()
        {
            // If TEMP is not set, concatenating with null leaves just a leading backslash and the
            // file name.
            ZielPfad = Environment.GetEnvironmentVariable("TEMP") + @"\Klappbuegel_KST.msi";
            ZielPfadVersionsVorlage = Environment.GetEnvironmentVariable("TEMP") + @"\InstallationsListe.xml";

            InitializeComponent();

            IstErfolgreich = false;
            VersionIstErfolgreich = false;

            _dateiDownloader = new DateiDownloader();
            // The completion handler is attached before SucheNeuenDownload starts, so the
            // version-list result always reaches DownloadDateiCompleted.
            _dateiDownloader.DateiLadenAbgeschlossen += DownloadDateiCompleted;

            // The download runs asynchronously, so VersionIstErfolgreich may still be false when
            // the control first loads.
            SucheNeuenDownload();
        }

        /// <summary>
        /// Keeps the given project; the parameter is never reassigned, so ref changes nothing for
        /// the caller.
        /// </summary>
        public void Assoziiere(ref Projekt projekt)
        {
            _projekt = projekt;
        }

        /// <summary>
        /// Mirrors AutomatischAktualisieren into the combo box: index 0 for on, 1 for off. A null
        /// DataContext leaves the box untouched, and a DataContext of another type makes the cast
        /// throw. Changing SelectedIndex raises UpdateAutomatisch_OnSelectionChanged, which with
        /// index 0 can start the installer download.
        /// </summary>
        private void SetzeAutomatischSpeichernAusSettingsInComboBox()
        {
            ProjektViewModel projektViewModel = (ProjektViewModel)DataContext;
            if (projektViewModel != null)
            {
                if (projektViewModel.AutomatischAktualisieren)
                    UpdateAutomatisch.SelectedIndex = 0;
                else
                    UpdateAutomatisch.SelectedIndex = 1;
            }
        }

        private readonly IDateiDownloader _dateiDownloader;

        private void SucheNeuenDownload()
        {
            IstVersionsAbfrage = true;

            try
            {
                // The limit is set on the shared downloader, so it also applies to the later
                // installer download.
                _dateiDownloader.MaximaleAnzahlVersuchen = 15;
                _dateiDownloader.LadeDateiAsync(new Uri(@"http://www.updates.example/ftp/KlappbuegelKST_InstallationsListe.xml"), ZielPfadVersionsVorlage);
            }
            catch (Exception ex)
            {
                // Errors raised while starting the request are logged, and IstVersionsAbfrage
                // stays true.
                Fehler.Info("DownloadVersionsvorlage abgebrochen", ex, true);
            }
        }

        private void StarteDownload()
        {
            // Removing before adding keeps exactly one progress subscription, even when both the
            // button and the automatic setting start the download.
            _dateiDownloader.DateiLadenFortschrittsÄnderung -= OnDownloadProgressChanged;
            _dateiDownloader.DateiLadenFortschrittsÄnderung += OnDownloadProgressChanged;
            // IstVersionsAbfrage must already be false here; otherwise the completion handler
            // would treat the installer as a version list.
            _dateiDownloader.LadeDateiAsync(new Uri(QuellPfad), ZielPfad);
        }

        /// <summary>
        /// Serializes a sample list with two entries, numbers 25 and 26, to Aktualisierung.xml. As
        /// a side effect it changes the shared Einstellungen.DateiName.
        /// </summary>
        private void SpeichereBeispielAktualisierungsXML()
        {
            Einstellungen.DateiName = "Aktualisierung.xml";

            Wert wert0 = new Wert
            {
                ID = "4",
                Kategorie = Wert.KategorieTyp.Fehler,
                Unterkategorie = Wert.UnterkategorieTyp.Tasks,
                LokalisierungsID = "NetKBase_A.Wert.Tasks.Default_20180309112530062",
                Inhalt = "Neue Installationsdatei verfügbar.",
            };

            InstallationsDatei insDatei0 = new InstallationsDatei
            {
                Beschreibung = "",
                Name = "Klappbügel (KST) Version Re1_5 Build 25",
                Stabilität = InstallationsDatei.Stabilitäten.StabilesRelease,
                VersionJahr = 2018,
                VersionMonat = 02,
                VersionFormat = 1,
                VersionNummer = 25,
                WerteListe = new WerteListe()
            };
            insDatei0.WerteListe.Werte = new System.Collections.Generic.List<Wert>() { wert0 };

            InstallationsDatei insDatei1 = new InstallationsDatei
            {
                Beschreibung = "",
                Name = "Klappbügel (KST) Version Re1_5 Build 26",
                Stabilität = InstallationsDatei.Stabilitäten.ExperimentellesRelease,
                VersionJahr = 2018,
                VersionMonat = 05,
                VersionFormat = 1,
                VersionNummer = 26,
            };

            Aktualisierung aktualisierung = new Aktualisierung
            {
                InstallationsDateiListe = new InstallationsDateiListe()
            };
            aktualisierung.InstallationsDateiListe.InstallationsDatei = new System.Collections.Generic.List<InstallationsDatei>() { insDatei0, insDatei1 };
            Serialisierung serialisierung = new Serialisierung();
            serialisierung.Speichere(Einstellungen.DateiName, aktualisierung);
        }

        private void Aktualisiere_OnClick(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
            // ProgrammUpdate_OnLoaded enables this button only after confirming QuellPfad, which
            // StarteDownload turns into a Uri.
            StarteDownload();
            FortschrittsanzeigePanel.Visibility = Visibility.Visible;
            AktualisierenDockPanel.Visibility = Visibility.Collapsed;
            AbbrechenDockPanel.Visibility = Visibility.Visible;
        }

        private void OnDownloadProgressChanged(object sender, DateiLadenFortschrittsÄnderungArgs args)
        {
            // Events with no bytes received yet are ignored. The percentage text comes from
            // ProgressPercentage, while the bar is fed raw byte counts.
            if (args.BytesEmpfangen > 0)
            {
                ProzentHeruntergeladen = args.ProgressPercentage;
                Prozent.Text = ProzentHeruntergeladen + Lokalisation.GebeLaenderspezifischenText("DialogStandard.Einheiten.Einheit_Prozent.Anzeige");
                // Value and Maximum are both byte counts; for example, 2,500,000 of 10,000,000
                // fills a quarter of the bar.
                Fortschrittsanzeige.Value = args.BytesEmpfangen;
                Fortschrittsanzeige.Maximum = args.BytesGesamtZuEmpfangen;
            }
        }

        private void DownloadDateiCompleted(object sender, DateiLadenAbgeschlossenArgs eventArgs)
        {
            try
            {
                // Starts at 0, so the highest VersionNummer wins. With entries 25 and 26 it ends
                // at 26, which is newer than an installed 25.
                int versionNummer = 0;
                if (eventArgs.Zustand == AbgeschlossenheitsZustand.ErfolgreichAbgeschlossen)
                {
                    if (IstVersionsAbfrage)
                    {
                        // DateiName is pointed at the downloaded list before
                        // Einstellungen.Aktualisierung is read.
                        Einstellungen.DateiName = ZielPfadVersionsVorlage;
                        // durchsucht die XML nach der höchsten VersionsNummer
                        Aktualisierung ak = Einstellungen.Aktualisierung;
                        // A null list leaves IstVersionsAbfrage true and QuellPfad unset.
                        if (ak != null)
                        {
                            foreach (InstallationsDatei installationsDatei in ak.InstallationsDateiListe.InstallationsDatei)
                                if (versionNummer < installationsDatei.VersionNummer)
                                    versionNummer = installationsDatei.VersionNummer;
                            // An equal or lower number leaves QuellPfad null, which makes
                            // IstNeuerDownloadVorhanden false.
                            if (versionNummer > BuildNummerAktuell)
                            {
                                QuellPfad = @"\\updateserver.example\ap$\Aktuell\BuildII|KlappbügelKST\Download\KlappbügelKST_Re_g_03_BuildII.msi".Replace(@"BuildII", versionNummer.ToString());
                                VersionIstErfolgreich = true;
                            }
                            IstVersionsAbfrage = false;
                        }
                    }
                    else
                    {
                        // The installer has finished: the panels switch to restart, and the
                        // network path QuellPfad, not the local ZielPfad, is passed to the view
                        // model.
                        IstErfolgreich = true;
                        AktualisierungStatus.Text = Lokalisation.GebeLaenderspezifischenText("NetKBase_A.Wert.Tasks.Default_20180309100959183");
                        AktualisierungStatus.Visibility = Visibility.Visible;
                        AktualisierenDockPanel.Visibility = Visibility.Collapsed;
                        AbbrechenDockPanel.Visibility = Visibility.Collapsed;
                        NeustartenDockPanel.Visibility = Visibility.Visible;
                        if (!string.IsNullOrEmpty(QuellPfad))
                        {
                            ProjektViewModel projektViewModel = (ProjektViewModel)DataContext;
                            if (projektViewModel != null)
                                projektViewModel.QuellPfadFürMSI = QuellPfad;
                        }
                    }
                }
                else if (eventArgs.Zustand == AbgeschlossenheitsZustand.UnvollständigAbgeschlossen)
                {
                    // A failure of either download is logged; only the flags of the one that was
                    // running are reset.
                    Fehler.Info("Fehler bei Download Updates", eventArgs.Fehler, true);
                    if (IstVersionsAbfrage)
                    {
                        IstVersionsAbfrage = false;
                        VersionIstErfolgreich = false;
                    }
                    else
                        IstErfolgreich = false;
                }
            }
            catch (Exception e)
            {
                // Exceptions from the handling, such as a failed DataContext cast, are logged
                // instead of propagating into the downloader's event.
                Fehler.Info(e, true);
            }
        }

        private void Abbrechen_Click(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
            // After a successful installer download, cancel does nothing; otherwise the status
            // text is shown and the shared downloader is told to abort its current load.
            if (!IstErfolgreich)
            {
                AktualisierungStatus.Text = Lokalisation.GebeLaenderspezifischenText("NetKBase_A.Wert.Tasks.Default_20180309100725917");
                AktualisierungStatus.Visibility = Visibility.Visible;
                _dateiDownloader.BrecheLadenAbAsync();
            }
        }

        private void UpdateAutomatisch_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ProjektViewModel projektViewModel = (ProjektViewModel)DataContext;
            ActiproSoftware.Windows.Controls.Ribbon.Controls.ComboBox cbSender = (ActiproSoftware.Windows.Controls.Ribbon.Controls.ComboBox)sender;
            // Index 0 turns automatic updating on and, if a newer version is known but not yet
            // downloaded, starts the download at once. Index 1 turns it off. Any other index, such
            // as -1 with nothing selected, also turns it on but starts nothing.
            switch (cbSender.SelectedIndex)
            {
                case 0:
                    if (projektViewModel != null)
                        projektViewModel.AutomatischAktualisieren = true;
                    if (VersionIstErfolgreich && !IstErfolgreich)
                        StarteDownload();
                    break;
                case 1:
                    if (projektViewModel != null)
                        projektViewModel.AutomatischAktualisieren = false;
                    break;
                default:
                    if (projektViewModel != null)
                        projektViewModel.AutomatischAktualisieren = true;
                    break;
            }
        }

        private void ProgrammUpdate_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Runs on every load; syncing the combo box first can itself start a download.
            SetzeAutomatischSpeichernAusSettingsInComboBox();
            if (IsVisible)
            {
                Prozent.Text = ProzentHeruntergeladen + Lokalisation.GebeLaenderspezifischenText("DialogStandard.Einheiten.Einheit_Prozent.Anzeige");
                if (!IstErfolgreich)
                    AktualisierungStatus.Text = Lokalisation.GebeLaenderspezifischenText("NetKBase_A.Wert.Tasks.Default_20180309110034611");
                else
                    AktualisierungStatus.Text = Lokalisation.GebeLaenderspezifischenText("NetKBase_A.Wert.Tasks.Default_20180303102841048");

                // The getter's HEAD request blocks the UI thread until the server answers or
                // fails.
                if (IstNeuerDownloadVorhanden)
                {
                    if (VersionIstErfolgreich)
                    {
                        Aktualisieren.IsEnabled = true;
                        VersionVerfügungTextBox.Text = Lokalisation.GebeLaenderspezifischenText("NetKBase_A.Wert.Tasks.Default_20180309113242331");
                    }
                    else
                    {
                        // The file is reachable but no newer version is confirmed, so the button
                        // stays disabled and the path is logged.
                        Aktualisieren.IsEnabled = false;
                        VersionVerfügungTextBox.Text = Lokalisation.GebeLaenderspezifischenText("NetKBase_A.Wert.Tasks.Default_20180309113242333");
                        Fehler.Info("Keine Datei vorhanden unter Quellpfad: " + QuellPfad);
                    }
                }
                else
                {
                    // There is no newer file, or it cannot be reached.
                    Aktualisieren.IsEnabled = false;
                    VersionVerfügungTextBox.Text = Lokalisation.GebeLaenderspezifischenText("NetKBase_A.Wert.Tasks.Default_20180309113928911");
                }
            }
        }

        private void BeendenUndInstallieren_Click(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
            // Closing the main window is the whole action; nothing in this handler runs the
            // installer.
            Application.Current.MainWindow.Close();
        }
    }
}
