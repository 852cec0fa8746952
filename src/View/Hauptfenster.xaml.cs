/*
 * Wires up the main application window: it creates one shared model and one view model per docking
 * pane, binds them to the panes, and reacts to ribbon, docking and option events. At load, it
 * hides the window, binds the view models and restores the saved window bounds. It then snapshots
 * the XAML docking layout as the factory profile before applying the user's stored layout. After
 * the first render it sets up the CAD pane, shows the online info page and opens any project files
 * passed on the command line. On close, it offers to save, may upload, auto-saves the layout and
 * can start an MSI installer.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using ActiproSoftware.Products.Ribbon;
using ActiproSoftware.Windows;
using ActiproSoftware.Windows.Controls.Docking;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using ActiproSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using Sollavex.Gemeinsam.Allgemein;
using Sollavex.Gemeinsam.Basis.Allgemein;
using Sollavex.Gemeinsam.Logbuch;
using Sollavex.Gemeinsam.WPF.Sprache;
using Sollavex.Textformat.WPF;
using IsokorbKST.Models;
using IsokorbKST.Properties;
using IsokorbKST.ViewModels;
using DockingWindow = ActiproSoftware.Windows.Controls.Docking.DockingWindow;
using MessageBox = System.Windows.MessageBox;
using Ribbon = ActiproSoftware.Windows.Controls.Ribbon.Ribbon;
using WindowState = System.Windows.WindowState;

namespace IsokorbKST.View
{
    /// <summary>
    ///     Interaktionslogik für Hauptfenster.xaml
    /// </summary>
    public partial class Hauptfenster
    {
        private double _ribBreiteStart;
        private double _ribBreiteAnsicht;
        private double _ribBreiteHilfe;

        private Model _model;
        private ApplikationViewModel _appViewModel;
        private TrägerViewModel _trägerViewModel;
        private StirnplatteViewModel _stirnplatteViewModel;
        private EinwirkungenViewModel _einwirkungenViewModel;
        private AnschlussViewModel _anschlussViewModel;
        private ErgebnisViewModel _ergebnisViewModel;
        private CADViewModel _cadViewModel;
        private ProjektViewModel _projektViewModel;
        private PositionViewModel _positionsViewModel;
        private ProgrammOptionenViewModel _programmOptionenViewModel;
        private HauptfensterViewModel _hauptfensterViewModel;

        /// <summary>
        /// Cached XML of the user's docking layout; it is filled from the settings on first load
        /// and replaced whenever the user profile is saved.
        /// </summary>
        private string _benutzerProfilAktuell;
        /// <summary>
        /// XML snapshot of the docking layout as defined in XAML, taken once at load before any
        /// user layout is applied, so a factory reset can return to it.
        /// </summary>
        private string _werkeinstellungProfil;

        public Hauptfenster()
        {
            Fehler.Info("Start der Applikation.");

            InitializeComponent();

            _benutzerProfilAktuell = string.Empty;
            _werkeinstellungProfil = string.Empty;

            // Every view model gets the same model instance, so edits in one pane are visible to
            // all others. EinwirkungenViewModel also receives the main window view model, and
            // ProjektViewModel receives the CAD view model.
            _model = new Model();
            _hauptfensterViewModel = new HauptfensterViewModel(_model);
            _trägerViewModel = new TrägerViewModel(_model);
            _stirnplatteViewModel = new StirnplatteViewModel(_model);
            _einwirkungenViewModel = new EinwirkungenViewModel(_model, _hauptfensterViewModel);
            _anschlussViewModel = new AnschlussViewModel(_model);
            _ergebnisViewModel = new ErgebnisViewModel(_model);
            _cadViewModel = new CADViewModel(_model);
            _projektViewModel = new ProjektViewModel(_model, _cadViewModel);
            _positionsViewModel = new PositionViewModel(_model);
            _programmOptionenViewModel = new ProgrammOptionenViewModel(_model);

            // Runs before the setting is read below, so any change it makes to the developer flag
            // already decides whether the developer marker is shown.
            SetzeEntwicklerVersion();

            if (Settings.Default.AnzeigenEntwicklerversion)
                Entwicklerversion.Visibility = Visibility.Visible;

            //Inaktivitäts Timer
            _model._aktivitätsTimer.Tick += OnInaktivität;

            // Option events from the backstage options tab are routed back here because layout,
            // culture and redraw are owned by this window.
            _programmOptionenViewModel.SpracheGeändert += SpracheGeändert;
            _programmOptionenViewModel.EinheitenGeändert += EinheitenGeändert;
            _programmOptionenViewModel.WerkeinstellungenZurücksetzenButtonClick +=
                WerkeinstellungenZurücksetzenButtonClick;
            _programmOptionenViewModel.BenutzerProfilZurücksetzenButtonClick +=
                BenutzerProfilZurücksetzenButtonClick;
            _programmOptionenViewModel.AktuellesProfilSpeichernButtonClick += BenutzerProfilSpeichernButtonClick;

            _hauptfensterViewModel.ZeigeHilfeKommandoAusgelöst += ZeigeHinweisInHilfe;
        }

        /// <summary>
        /// A unit change only affects how values are drawn, so a full CAD redraw is enough.
        /// </summary>
        private void EinheitenGeändert(object? sender,EventArgs e)
        {
            _cadViewModel.ZeichneNeu();
        }

        private void SpracheGeändert(object sender, EventArgs eventArgs)
        {
            // Setting the window Language from the current culture makes WPF bindings format
            // numbers and dates for the newly chosen language.
            Language =
                XmlLanguage.GetLanguage(CultureInfo.CurrentCulture
                    .IetfLanguageTag);
            _einwirkungenViewModel.Lastfall1Name =
                Lokalisation.GebeLaenderspezifischenText("lb.description_dlcase_initial");
            // The second load case uses a different text key when the earthquake option is on, so
            // its name has to be chosen again on every language switch.
            if (_einwirkungenViewModel.Erdbeben)
                _einwirkungenViewModel.Lastfall2Name =
                    Lokalisation.GebeLaenderspezifischenText("lb.description_dlcase_final_f");
            else
                _einwirkungenViewModel.Lastfall2Name =
                    Lokalisation.GebeLaenderspezifischenText("lb.description_dlcase_final");
            // The CAD drawing contains localized text and is redrawn after the names are updated.
            _cadViewModel.ZeichneNeu();
        }

        private void WerkeinstellungenZurücksetzenButtonClick(object sender, EventArgs eventArgs)
        {
            // Closes the application menu after applying the factory layout so the restored panes
            // are visible.
            LoadLayout(true);
            MRibbon.IsApplicationMenuOpen = false;
        }

        private void BenutzerProfilZurücksetzenButtonClick(object sender, EventArgs eventArgs)
        {
            // Reloads the user profile, which is the cached string or, if that is empty, the one
            // stored in the settings.
            LoadLayout(false);
            MRibbon.IsApplicationMenuOpen = false;
        }

        private void BenutzerProfilSpeichernButtonClick(object sender, EventArgs eventArgs)
        {
            // Persists the current layout as the user profile in both the field and the settings.
            SaveLayout(false);
            MRibbon.IsApplicationMenuOpen = false;
        }

        private void OnInaktivität(object? sender,EventArgs e)
        {
            // Fires on the model's inactivity timer, so a backup copy is written while the user is
            // idle.
            Projekt.SpeichereSicherheitskopie();
        }

        /// <summary>
        /// Binds each docking pane to its view model; the four result panes share one
        /// ErgebnisViewModel so they always show the same calculation.
        /// </summary>
        public void Assoziiere()
        {
            DataContext = _hauptfensterViewModel;
            Träger.DataContext = _trägerViewModel;
            Stirnplatte.DataContext = _stirnplatteViewModel;
            Einwirkungen.DataContext = _einwirkungenViewModel;
            Anschluss.DataContext = _anschlussViewModel;
            ErgebnisLF1.DataContext = _ergebnisViewModel;
            ErgebnisLF2.DataContext = _ergebnisViewModel;
            ErgebnisMp.DataContext = _ergebnisViewModel;
            ErgebnisStirnplatte.DataContext = _ergebnisViewModel;
            Cad.DataContext = _cadViewModel;
            AndockfensterCAD.DataContext = _cadViewModel;
            Position.DataContext = _positionsViewModel;
            Projekt.DataContext = _projektViewModel;
            // The changed flag is cleared once all bindings are in place, so the project starts
            // out as unchanged.
            _projektViewModel.ProjektWurdeGeaendert = false;
            Projekt.ProgrammOptionenBackstageTab.DataContext = _programmOptionenViewModel;
            // Passes this window to the project backstage so it can call back into the main
            // window.
            Projekt.Assoziiere(this);
        }

        private void LadeFensterPosition()
        {
            // In setup-start mode the window is placed at the origin with zero size, so it stays
            // out of sight.
            if ((Application.Current as Applikation)?.IstSetupStart == true)
            {
                Left = 0;
                Top = 0;
                Height = 0;
                Width = 0;
            }
            else
            {
                // Stored values are clamped to the virtual screen. For example, a stored X of -50
                // becomes 0, and a stored X of 5000 on a 3840 pixel wide virtual screen also
                // becomes 0.
                var x = Settings.Default.ProgrammPositionX >= 0 ? Settings.Default.ProgrammPositionX : 0;
                var y = Settings.Default.ProgrammPositionY >= 0 ? Settings.Default.ProgrammPositionY : 0;
                if (x > SystemParameters.VirtualScreenWidth || x < 0) x = 0;
                if (y > SystemParameters.VirtualScreenHeight || y < 0) y = 0;
                // Sizes below the minimum fall back to defaults: a stored height of 150 becomes
                // 800, and a width of 2500 on a 1920 pixel wide screen becomes 1000.
                var height = Settings.Default.ProgrammGrößeY >= 200 ? Settings.Default.ProgrammGrößeY : 800;
                var width = Settings.Default.ProgrammGrößeX >= 300 ? Settings.Default.ProgrammGrößeX : 1000;
                if (height > SystemParameters.VirtualScreenHeight || height < 0) height = 800;
                if (width > SystemParameters.VirtualScreenWidth || width < 0) width = 1000;
                Left = x;
                Top = y;
                Height = height;
                Width = width;
                // The window state is stored as an int and cast back to WindowState here.
                WindowState = (WindowState)Settings.Default.ProgrammFensterStatus;
            }
        }

        /// <summary>
        /// Handles both LocationChanged and SizeChanged; only non-negative positions and positive
        /// sizes are written, so off-screen or collapsed bounds never replace the stored values.
        /// </summary>
        private void SpeichereFensterPosition(object sender, EventArgs e)
        {
            if (Left >= 0) Settings.Default.ProgrammPositionX = (int)Left;
            if (Top >= 0) Settings.Default.ProgrammPositionY = (int)Top;
            if (Height > 0) Settings.Default.ProgrammGrößeY = (int)Height;
            if (Width > 0) Settings.Default.ProgrammGrößeX = (int)Width;
            Settings.Default.ProgrammFensterStatus = (int)WindowState;
        }

        /// <summary>
        /// Turns the developer-version flag off when the folder given by Datei.GibPfad for the
        /// entry assembly location exists.
        /// </summary>
        private void SetzeEntwicklerVersion()
        {
            var entryAssembly = Assembly.GetEntryAssembly();
            if (System.IO.Directory.Exists(Datei.GibPfad(entryAssembly.Location)))
            {
                Settings.Default.AnzeigenEntwicklerversion = false;
            }
        }

        /// <summary>
        /// Environment.GetCommandLineArgs includes the executable path as its first element; only
        /// arguments ending in the project extension are acted upon.
        /// </summary>
        public void WerteDosEingabeAus()
        {
            var args = Environment.GetCommandLineArgs();
            WerteDosEingabeAus(args);
        }

        /// <summary>
        /// Each argument that ends with the project file extension (case-insensitive) is opened in
        /// turn, so several project paths open one after another. A null array only logs the start
        /// and end markers.
        /// </summary>
        public void WerteDosEingabeAus(string[] args)
        {
            Fehler.Info("start WerteDosEingabeAus");
            if (args != null)
                foreach (var arg in args)
                {
                    Fehler.Info(arg);
                    // The extension check uses OrdinalIgnoreCase, so upper-case file names are
                    // opened too.
                    if (arg.EndsWith(IsokorbKST.Projekt.Einstellungen.DateiEndung, StringComparison.OrdinalIgnoreCase))
                    {
                        var pfad = arg;
                        if (!string.IsNullOrEmpty(pfad))
                        {
                            Fehler.Info("****************************************" + pfad);
                            Projekt.ProjektÖffnen.ÖffneDatei(pfad);
                        }
                    }
                }

            Fehler.Info("ende WerteDosEingabeAus");
        }

        /// <summary>
        ///     Layout beim programmstart anpassen, also umsortieren für den momentan eingeloggten benutzer
        /// </summary>
        private void LoadLayout(bool loadDefaultLayout)
        {
            // With true, the factory snapshot is applied if one was taken; with false, the user
            // profile is applied, and nothing happens if no profile exists yet.
            if (loadDefaultLayout)
            {
                if(!string.IsNullOrEmpty(_werkeinstellungProfil)) DockPage.LoadLayoutFromXmlString(_werkeinstellungProfil);
            }
            else
            {
                // The settings are read only while the cache is empty; after that the cached
                // string wins until the next save.
                if (string.IsNullOrEmpty(_benutzerProfilAktuell))
                {
                    _benutzerProfilAktuell = Settings.Default.BenutzerProfilAktuell;
                }
                
                if (!string.IsNullOrEmpty(_benutzerProfilAktuell))
                {
                    DockPage.LoadLayoutFromXmlString(_benutzerProfilAktuell);
                    // Forces an immediate layout pass so the restored pane sizes take effect at
                    // once.
                    DockPage.UpdateLayout();
                }
            }
        }

        /// <summary>
        ///     Layout beim speichernen anpassen, also sortieren für den momentan eingeloggten benutzer
        /// </summary>
        private void SaveLayout(bool saveDefaultLayout)
        {
            // With true, the current layout is stored as the factory snapshot; with false, it is
            // stored as the user profile and written to the settings.
            if (saveDefaultLayout)
            {
                _werkeinstellungProfil = DockPage.SaveLayoutToXmlString();

                // Auf 1. Laden beim ersten Programmstart setzen
                if (Settings.Default.BenutzerProfilAktuell == "")
                {
                    // On a first run there is no user profile yet, so the factory snapshot becomes
                    // the user profile, and the following LoadLayout(false) applies the XAML
                    // layout.
                    Settings.Default.BenutzerProfilAktuell = _werkeinstellungProfil;
                }
            }
            else
            {
                _benutzerProfilAktuell = DockPage.SaveLayoutToXmlString();
                Settings.Default.BenutzerProfilAktuell = _benutzerProfilAktuell;
            }
        }

        /// <summary>
        /// Saves the user layout only when the options specify automatic saving on program close;
        /// it is called only after closing was confirmed.
        /// </summary>
        private void AutoSaveLayout()
        {
            if (_programmOptionenViewModel.BenutzerProfilAutoSpeichernArt ==
                ProgrammOptionenViewModel.BenutzerProfilSpeichernArt.BeimProgrammSchliessen_Automatisch)
            {
                SaveLayout(false);
            }
        }


        #region Programmstart

        private void Hauptfenster_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Vorher nicht anzeigen, weil sonst die Docking Controls hässlich aussehen
            Visibility = Visibility.Hidden;
            // Hauptfenster nach daten aus einstellungen  + rechnen der werte
            Assoziiere();

            // position des Fensters laden
            LadeFensterPosition();

            // These handlers are subscribed only after the saved bounds are applied, so restoring
            // the position does not immediately write it back.
            LocationChanged += SpeichereFensterPosition;
            SizeChanged += SpeichereFensterPosition;

            // Speichern und Laden des Layouts (wie DockPages/Fenster angeordnet sind)
            SaveLayout(true);
            // The order matters: SaveLayout(true) must run first so that the factory snapshot
            // holds the XAML layout rather than the user's layout.
            LoadLayout(false);

            // Steuerung der Ersten Ortsposition der Andockfenster 
            DockPage.RefreshSlotsSizesAllSplitContainer();

            // GUID generieren falls noch nicht vorhanden
            if (Settings.Default.SettingsGUID == "")
            {
                // A GUID is created only when the setting is empty, so it stays the same across
                // later starts.
                Settings.Default.SettingsGUID = Guid.NewGuid().ToString();
            }

            // falls eine neuere Version online bereitsteht dann öffnet diese
            if ((Application.Current as Applikation)?.IstSetupStart == true)
            {
                // Projekt.Blob is called with a setup path in setup-start mode and with a version
                // path otherwise.
                Projekt.Blob(true, "UpdateSetup/KST_Setup.exe");
            }
            else
            {
                Projekt.Blob(true, "Versionen/update.xaml");
            }
        }

        /// <summary>
        /// Translates a key into the culture built from the norm's position in the project location
        /// list.
        /// </summary>
        public string ÜbersetzeTextFürNormUndSprache(string key, string norm, string kultur)
        {
            string dictCulture = GetSpracheNormLandKulturKürzel(kultur, norm);
            return Lokalisation.ÜbersetzeTextInGegebeneKultur(key, new CultureInfo(dictCulture));
        }
       
        public string GetSpracheNormLandKulturKürzel(string kultur, string norm)
        {
            // The two arrays below run parallel to the project location list, so a norm's position
            // in that list picks both codes.
            var sprachenListe = _model.KSTObject.ProjektortListe;

            string[] landKulturKuerzel =
            {
                "de_DE", "fr_FR", "it_IT", "tr_TR","nl_LU", "ro_RO",
            };
            string[] sprachKuerzel = { "de", "fr", "it", "tr", "nl", "ro" };

            // Worked example: if the norm is second in the list, the index is 1, and the result is
            // "fr" + "_" + "fr_FR" = "fr_fr_FR".
            var indexOfSprache = Array.IndexOf(sprachenListe.ToArray(), norm);
            var lkKürzel = landKulturKuerzel[indexOfSprache];
            var spKürzel = sprachKuerzel[indexOfSprache];

            return spKürzel + "_" + lkKürzel;
        }

        /// <summary>
        /// Runs once the window content is first rendered, which is later than Loaded. A failure in
        /// CAD setup is only logged, so the rest of the startup still runs.
        /// </summary>
        private void Hauptfenster_OnContentRendered(object sender, EventArgs e)
        {
            try
            {
                AndockfensterCAD.InitialisiereCAD();
            }
            catch (Exception exception)
            {
                Fehler.Info(exception, true);
            }

            (Application.Current as Applikation)?.ProgrammaufbauFertig();

            ShowInfoWindow();//Anzeigen der lOnline-Informationen

            // Clears the changed flag again so that nothing done during startup marks the project
            // as modified.
            _projektViewModel.ProjektWurdeGeaendert = false;

            Fehler.Info("ende Hauptfenster_OnContentRendered");
            // Command-line project files are opened only after everything else is ready, so the
            // loaded project fills panes that are already bound.
            WerteDosEingabeAus();

            // Einwirkungen is the pane that is active after startup.
            Einwirkungen.Activate();
        }

        private void Hauptfenster_OnClosed(object sender, EventArgs e)
        {
            // Closes the CAD window and then the CAD control itself.
            AndockfensterCAD.SchliesseFenster();
            Andockfenster.CAD.SchliesseCADcontrol();
        }

        #endregion

        #region Ribbon Helpers

        private void OnIsApplicationmenuOpenChanged(object sender, BooleanPropertyChangedRoutedEventArgs e)
        {
            // While the backstage is open, it starts on the project properties tab and the CAD
            // pane is hidden. The help pane hides its browser when it sits in the primary dock
            // host, and otherwise shows the Projekt topic.
            if (MRibbon.IsApplicationMenuOpen)
            {
                Projekt.Projektseite.SelectedItem = Projekt.ProjektEigenschaftenBackstageTab;
                AndockfensterCAD.Verstecke();
                if (Hilfe.DockHost == Hilfe.DockSite.PrimaryDockHost)
                {
                    AndockfensterHilfe.VersteckeBrowser();
                }
                else
                {
                    AndockfensterHilfe.GeheZu("Projekt");
                }
            }
            else
            {
                // On closing the backstage, both hosted views are shown again, and a forced
                // relayout restores the pane sizes.
                AndockfensterCAD.Zeige();
                AndockfensterHilfe.ZeigeBrowser();
                UpdateDasLayout();
            }
        }

        /// <summary>
        /// Erzwingt ein neues Anordnen des Layouts durch zuweisen einer Breite +1/-1
        /// </summary>
        private void UpdateDasLayout()
        {
            // Changing the width by one pixel and back makes WPF measure and arrange the whole
            // window again, while the final width stays the same.
            Width = ActualWidth + 1;
            Width = ActualWidth - 1;
        }

        #endregion


        #region Start

        private void Info_OnClick(object sender, ExecuteRoutedEventArgs e)
        {
            var dialog = new Dialoge.Info();
            dialog.ShowDialog();
        }

        private void ToggleButton_Click(object sender, ExecuteRoutedEventArgs e)
        {
            // The command handler toggles the button's checked state itself, so clicking it flips
            // the state.
            if (sender is Button button)
            {
                button.IsChecked = !button.IsChecked;
            }
        }

        #endregion

        #region Einbettung

        #region Hilfe-Tab

        /// <summary>
        /// Raised by the main window view model's help command; it navigates the help pane to the
        /// HinweisUndTraber topic and brings it to the front.
        /// </summary>
        private void ZeigeHinweisInHilfe(object? sender, EventArgs e)
        {
            AndockfensterHilfe.GeheZu("HinweisUndTraber");
            Hilfe.Activate();
        }

        private void Hilfe_Click(object sender, ExecuteRoutedEventArgs e)
        {
            Hilfe.Activate();
        }

        private void Position_Click(object sender, ExecuteRoutedEventArgs e)
        {
            Position.Activate();
        }

        private void Träger_Click(object sender, ExecuteRoutedEventArgs e)
        {
            Träger.Activate();
        }

        private void Einwirkung_Click(object sender, ExecuteRoutedEventArgs e)
        {
            Einwirkungen.Activate();
        }

        private void Stirnplatte_Click(object sender, ExecuteRoutedEventArgs e)
        {
            Stirnplatte.Activate();
        }

        private void Anschluss_Click(object sender, ExecuteRoutedEventArgs e)
        {
            Anschluss.Activate();
        }

        private void CAD_Click(object sender, ExecuteRoutedEventArgs e)
        {
            Cad.Activate();
        }

        private void Ergebnis_Click(object sender, ExecuteRoutedEventArgs e)
        {
            // All four result panes are opened together, and the LF1 pane gets the focus.
            ErgebnisLF1.IsOpen = ErgebnisLF2.IsOpen = ErgebnisMp.IsOpen = ErgebnisStirnplatte.IsOpen = true;
            ErgebnisLF1.Activate();
        }

        private void Internet_OnClick(object sender, ExecuteRoutedEventArgs e)
        {
            // The page path comes from the model, so the address depends on the loaded project
            // data; if the browser cannot start, the error is logged and a localized message names
            // the address.
            var link = "http://www.xxxxxx.de/" + _model.KSTObject.UrlGarmelix;
            var uri = new Uri(link);
            try
            {
                var p = new ProcessStartInfo(uri.AbsoluteUri);
                Process.Start(p);
            }
            catch (Exception ex)
            {
                Fehler.Info(ex, true);
                MessageBox.Show(
                    uri.AbsoluteUri + " " + Lokalisation.GebeLaenderspezifischenText("lb.wBrowserFehlgeschlagen"),
                    Lokalisation.GebeLaenderspezifischenText("lb.title.hinweis"), MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }


        private void Kontakt_OnClick(object sender, ExecuteRoutedEventArgs e)
        {
            // Reads the program name and version so that support mails identify the build.
            Programm.Info(Assembly.GetEntryAssembly()!, out var Programmname, out var Programmversion, out var ProgrammName_VersionName);

            var email = _model.KSTObject.Email;
            var body = @"Sehr geehrtes Garmelix-Team," + '\n' + "bitte helfen Sie mir mit folgendem Problem in Programm ID: "
                       + Programmname;
            var Versionsnummer = Programmname + @" - " + Programmversion + @" - " + ProgrammName_VersionName;

            // The mailto link carries the model's e-mail address, a prefilled body and a subject
            // that holds the name and version; if no mail program starts, the error is logged and
            // a localized message is shown.
            var mailto = @"mailto:" + email + @"?body=" + body + @"&subject=" + Versionsnummer;
            try
            {
                var p = new ProcessStartInfo(mailto);
                Process.Start(p);
            }
            catch (Exception ex)
            {
                Fehler.Info(ex, true);
                MessageBox.Show(Lokalisation.GebeLaenderspezifischenText("lb.wMailFehlgeschlagen"),
                    Lokalisation.GebeLaenderspezifischenText("lb.title.hinweis"), MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        private void Zulassung_OnClick(object sender, ExecuteRoutedEventArgs e)
        {
            var filename = _model.KSTObject.PdfZulassung;
            // Approval PDFs are looked up in the ZulDocs folder under the application's startup
            // path, using the file name from the model.
            var pfad = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "ZulDocs");
            var pdfFullFileName = System.IO.Path.Combine(pfad, filename);

            // Existence is checked first, so a missing file gets its own message rather than a
            // failed launch.
            if (Datei.IstDateiVorhanden(pdfFullFileName))
            {
                try
                {
                    var p = new ProcessStartInfo(pdfFullFileName);
                    Process.Start(p);
                }
                catch (Exception exception)
                {
                    Fehler.Info(exception, true);
                    MessageBox.Show(
                        Lokalisation.GebeLaenderspezifischenText("lb.wPDFFehlgeschlagen"),
                        Lokalisation.GebeLaenderspezifischenText("lb.title.hinweis"), MessageBoxButton.OK,
                        MessageBoxImage.Error);
                }
            }
            else
            {
                Fehler.Info(@"Pdf bestätigung ist nicht vorhanden: " + pdfFullFileName);
                MessageBox.Show(Lokalisation.GebeLaenderspezifischenText("lb.pdfBestätigung_nichtvorhanden"),
                    Lokalisation.GebeLaenderspezifischenText("lb.title.hinweis"), MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        private void TechnischeInformationen_OnClick(object sender, ExecuteRoutedEventArgs e)
        {
            // Same pattern as the web link above, but it uses the model's technical information
            // path.
            var link = "http://www.xxxxxx.de/" + _model.KSTObject.UrlTi;
            var uri = new Uri(link);
            try
            {
                var p = new ProcessStartInfo(uri.AbsoluteUri);
                Process.Start(p);
            }
            catch (Exception ex)
            {
                Fehler.Info(ex, true);
                MessageBox.Show(
                    uri.AbsoluteUri + " " + Lokalisation.GebeLaenderspezifischenText("lb.wBrowserFehlgeschlagen"),
                    Lokalisation.GebeLaenderspezifischenText("lb.title.hinweis"), MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }


        #endregion

        #endregion

        #region Andock-Fensterevents

        private void DockSite_OnWindowActivated(object sender, DockingWindowEventArgs e)
        {
            // Only the eight panes named in CADViewModel trigger a redraw, and the pane name is
            // passed so the drawing matches that pane.
            if (e.Window.Name == CADViewModel.FensternameTräger || e.Window.Name == CADViewModel.FensternameEinwirkungen
                || e.Window.Name == CADViewModel.FensternameStirnplatte || e.Window.Name == CADViewModel.FensternameAnschluss
                || e.Window.Name == CADViewModel.FensternameErgebnisLF1 || e.Window.Name == CADViewModel.FensternameErgebnisLF2
                || e.Window.Name == CADViewModel.FensternameErgebnisMp || e.Window.Name == CADViewModel.FensternameErgebnisStirnplatte)
            {
                _cadViewModel.ZeichneNeu(e.Window.Name);
            }

            // Every pane except the help pane itself moves the help browser to the topic with the
            // pane's name.
            if (e.Window.Name != "Hilfe")
            {
                var name = e.Window.Name;
                AndockfensterHilfe.GeheZu(name);
            }
        }

        #endregion

        #region Ribbon-Events

        private void ProjektAlsCADSpeichern(object sender, ExecuteRoutedEventArgs e)
        {
            //der Datei Speichern Dialog von AndockfensterCAD MUSS von einem Ribbonevent aus geöffnet werden!! Deshalb ist diese methode hier
            Andockfenster.CAD.SpeichereAlsDwg(_projektViewModel.ProjektDateiName);
        }

        private void ProjektAlsPDFSpeichern(object sender, ExecuteRoutedEventArgs e)
        {
            //der Datei Speichern Dialog von AndockfensterCAD MUSS von einem Ribbonevent aus geöffnet werden!! Deshalb ist diese methode hier
            Andockfenster.CAD.SpeichereAlsPdf(_projektViewModel.ProjektDateiName);
        }

        private void ProjektSpeichernUnter(object? sender, ExecuteRoutedEventArgs e)
        {
            Projekt.OnProjektSpeichernUnterButtonClick(sender, e);
        }

        private void ProjektSpeichern(object sender, ExecuteRoutedEventArgs e)
        {
            Projekt.OnProjektSpeichernButtonClick(sender, e);
        }

        private void NeuesProjektAnlegen(object? sender, ExecuteRoutedEventArgs e)
        {
            Projekt.ProjektNeu.OnProjektNeuButtonClick(sender, e);
        }

        private void Drucken(object sender, ExecuteRoutedEventArgs e)
        {
            // Printing is reached by opening the backstage and selecting its print tab, not by
            // printing directly.
            MRibbon.IsApplicationMenuOpen = true;
            Projekt.ProjektDruckenBackstageTab.IsSelected = true;
        }

        private void BenutzerprofilÄndern(object sender, ExecuteRoutedEventArgs e)
        {
        }

        private void CADStartenBeispiel_OnClick(object sender, ExecuteRoutedEventArgs e)
        {
            AndockfensterCAD.StarteCADsteuernBeispiel();
        }

        private void CADStartenKSTMain_OnClick(object sender, ExecuteRoutedEventArgs e)
        {
            AndockfensterCAD.StarteCADsteuernKstMain();
        }

        #endregion

        #region Andere UI-Events

        private void MRibbon_OnSelectedTabChanged(object sender, TabPropertyChangedRoutedEventArgs e)
        {
            // The ribbon library strings are applied again on every tab change, so a language
            // switch shows up the next time the user changes tabs.
            LokalisiereDieSchnellzugriffsLeiste();
        }

        private void DockSite_OnMenuOpening(object sender, DockingMenuEventArgs e)
        {
            // Document menus keep their default items; every other docking menu is marked handled
            // and emptied, so it shows no entries.
            if (e.Kind == DockingMenuKind.Document)
                return;

            e.Handled = true;
            e.Menu.Items.Clear();
        }

        #endregion

        #region Helpers

        private void RibbonLogo_OnClick(object sender, MouseButtonEventArgs e)
        {
            // Clicking the logo shows the same help topic as the help command.
            AndockfensterHilfe.GeheZu("HinweisUndTraber");
        }

        private void LokalisiereDieSchnellzugriffsLeiste()
        {
            // Replaces the ribbon library's built-in captions with localized texts by resource
            // name; any failure is logged and the default captions stay.
            try
            {
                SR.SetCustomString(SRName.RibbonStartTabGroupCaption.ToString(),
                    Lokalisation.GebeLaenderspezifischenText("lb.RibbonStartTabGroupCaption"));
                SR.SetCustomString(SRName.RibbonOneNoteHeader.ToString(),
                    Lokalisation.GebeLaenderspezifischenText("lb.RibbonOneNoteHeader"));
                SR.SetCustomString(SRName.QuickAccessToolbarLocationBelowRibbon.ToString(),
                    Lokalisation.GebeLaenderspezifischenText("lb.QuickAccessToolbarLocationBelow"));
                SR.SetCustomString(SRName.RemoveFromQuickAccessToolbar.ToString(),
                    Lokalisation.GebeLaenderspezifischenText("lb.RemoveFromQuickAccessToolbar"));
                SR.SetCustomString(SRName.BackstageBackButtonHeader.ToString(),
                    Lokalisation.GebeLaenderspezifischenText("lb.BackstageBackButton"));
                SR.SetCustomString(SRName.QuickAccessToolbarBelowRibbonMenuItem.ToString(),
                    Lokalisation.GebeLaenderspezifischenText("lb.QuickAccessToolbarBelowRibbonMenuItem"));
                SR.SetCustomString(SRName.QuickAccessToolbarAboveRibbonMenuItem.ToString(),
                    Lokalisation.GebeLaenderspezifischenText("lb.QuickAccessToolbarAboveRibbonMenuItem"));
                SR.SetCustomString(SRName.AddToQuickAccessToolbarMenuItem.ToString(),
                    Lokalisation.GebeLaenderspezifischenText("lb.AddToQuickAccessToolbarMenuItem"));
            }
            catch (Exception ex)
            {
                Fehler.Info(ex, true);
            }
        }

        public bool InstalliereMSI(string MSIPfad)
        {
            try
            {
                // Starts msiexec with /i and the path in quotes so that paths with spaces work. It
                // returns true once the process has started, not when the installation succeeds.
                Process.Start("msiexec.exe", $" /i \"{MSIPfad}\"");
                return true;
            }
            catch (Exception ex)
            {
                Fehler.Info(@"InstalliereMSI", ex, true);
                return false;
            }
        }


        #endregion

        private void FocusÜbernehmen(object sender, MouseButtonEventArgs e)
        {
            // Gives the ribbon keyboard focus when it is clicked.
            if (sender is Ribbon ribbon) ribbon.Focus();
        }


        #region Programstart Anzeige Window

        /// <summary>
        /// Das Infofenster (onlineinfo.html) wird nur beim programstart angezeigt.
        /// </summary>
        private void ShowInfoWindow()
        {
            //Die Sprache zu lesen.
            var sprachkürzel = Sollavex.Gemeinsam.WPF.Sprache.Lokalisation.GibSprachkürzel().ToUpper().Split('_')[0];
            // The language code is upper-cased and cut at the first underscore, so a code like
            // de_DE gives the page suffix DE.
            var url = "https://update.xxxxxx.de/" + "onlineinfo-" + sprachkürzel + ".html";

            // If the page for this language is not found, the address is cleared, and the second
            // check then decides whether anything is shown.
            if (!Dialoge.LatestInfo.UrlExists(url))
            {
                url = "";
            }

            if (!Dialoge.LatestInfo.UrlExists(url))
            {
                //keine Info anzeigen
                Dialoge.LatestInfo.OnWindowClosing();
                return;
            }

            //DateiInfoWindow anzeigen
            var latestInfo = new Dialoge.LatestInfo(url);
            latestInfo.Show();
        }

        #endregion

        protected override void OnClosing(CancelEventArgs e)
        {
            // Calls the base handler first, then runs the save prompt.
            base.OnClosing(e);
            if ((Application.Current as Applikation)?.IstSetupStart != true)
            {

                // The changed flag is read before saving, because saving may reset it.
                var projektMussBlobHochladen = _projektViewModel.ProjektWurdeGeaendert;

                //Speicher-Routine
                var speichereResult = Projekt.Speichere(true);
                // Cancel aborts closing. Any other answer closes, and it uploads only if the
                // project had changed, passing whether the user chose to save.
                if(speichereResult != System.Windows.Forms.DialogResult.Cancel)
                {
                    if (projektMussBlobHochladen)
                    {
                        Projekt.Blob(speichereResult == System.Windows.Forms.DialogResult.Yes, "Speichern");
                    }
                }
                e.Cancel = speichereResult == System.Windows.Forms.DialogResult.Cancel;
                // The layout is auto-saved only when the window really closes.
                if (!e.Cancel)
                {
                    AutoSaveLayout();
                }
            }

            // This also runs in setup-start mode, so a pending MSI path starts the installer
            // whenever closing is not cancelled.
            if (e.Cancel == false)
            {
                if (!string.IsNullOrEmpty(_projektViewModel.QuellPfadFürMSI))
                {
                    InstalliereMSI(_projektViewModel.QuellPfadFürMSI);
                }
            }
        }


    }

}
