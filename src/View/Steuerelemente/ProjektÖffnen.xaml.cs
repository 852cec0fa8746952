/*
 * Opens project files chosen in a file dialog or from the recently-opened list. Current-format
 * files go through ÖffneDatei. After the save prompt it unlocks the old file and loads the new one
 * into the settings and the view model. It then records the file as recent, titles the window with
 * its name and locks it. Files picked with the .is3 filter go through ÖffneAlteDatei, which
 * imports them into an unnamed project flagged as changed. Assoziiere must be called once
 * DataContext holds the ProjektViewModel, because it caches that model and links the recent list
 * back to this control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using Sollavex.Gemeinsam.Allgemein;
using Sollavex.Gemeinsam.Logbuch;
using IsokorbKST.ViewModels;
using IsokorbKST.View.Andockfenster;
using FolderBrowserDialog = System.Windows.Forms.FolderBrowserDialog;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using IsokorbKST.Projekt;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBox = System.Windows.MessageBox;

namespace IsokorbKST.View.Steuerelemente
{
    /// <summary>
    /// Interaktionslogik für ProjektÖffnen.xaml
    /// </summary>
    public partial class ProjektÖffnen : UserControl
    {
        private Hauptfenster _hauptfenster;
        private Projekt _projekt;
        private ProjektViewModel _viewModel;

        public ProjektÖffnen()
        {
            InitializeComponent();
        }

        public void Assoziiere(ref Hauptfenster hauptfenster, ref Projekt projekt)
        {
            _hauptfenster = hauptfenster;
            _projekt = projekt;
            // DataContext must already hold the view model here; otherwise the cached field is
            // null and reading ProjektWurdeGeaendert in the open methods fails.
            _viewModel = (ProjektViewModel) DataContext;
            DataContext = (ProjektViewModel) DataContext;
            var projektÖffnen = this;
            // Hands this control to the recent-files list, which passes it on to its
            // ZuletztGeöffneteDateien helper.
            ProjektÖffnenZuletzt.Assoziiere(ref projektÖffnen);
        }

        public void ÖffneDatei(string dateiUndPfad)
        {
            if (Datei.IstDateiVorhanden(dateiUndPfad))
            {
                // The changed state is captured before the save prompt, as in the new-project
                // path, to decide whether Blob runs.
                bool projektHatSichGeändert = _viewModel.ProjektWurdeGeaendert;
                DialogResult dialogResult = _projekt.Speichere(true);
                if (!(dialogResult == DialogResult.Cancel))
                {
                    if (projektHatSichGeändert)
                    {
                        _projekt.Blob(dialogResult == DialogResult.Yes, "ProjektÖffnen");
                    }
                    // The old project's file is unlocked before the new one is loaded, and the new
                    // file is locked only after loading and titling are done.
                    _projekt.EntsperreDatei();
                    Einstellungen.LadeEigenesProjekt(dateiUndPfad);
                    Einstellungen.DateiName = dateiUndPfad;
                    ProjektViewModel projektViewModel = (ProjektViewModel) DataContext;
                    projektViewModel.LadeEigenesProjekt(dateiUndPfad);
                    // Unlike a new or imported project, an opened file has a real save name, so it
                    // can be saved back to this path.
                    _projekt.echterSpeicherNameVergeben = true;
                    ProjektÖffnenZuletzt.FügeHinzu(dateiUndPfad);
                    _hauptfenster.DocumentName = Datei.GibDateiname(dateiUndPfad);
                    _projekt.SperreDatei(dateiUndPfad);
                    ProjektViewModel viewModel = (ProjektViewModel) DataContext;
                    viewModel.CadViewModel.ZeichneNeu();
                }
            }
            else
            {
                // A missing file is only reported; the current project stays loaded and unchanged.
                Fehler.Info("Die zu öffnende Datei wurde nicht gefunden: " + dateiUndPfad);
            }
            // Runs whether the file was opened, missing or the save prompt was cancelled, so the
            // application menu always closes.
            _hauptfenster.MRibbon.IsApplicationMenuOpen = false;
            _hauptfenster.PositionListe.PositionSteuerelement.SelektiereErstePosition();
        }

        public void ÖffneAlteDatei(string dateiUndPfad)
        {
            var istAlteDatei = false;
            if (Datei.IstDateiVorhanden(dateiUndPfad))
            {
                bool projektHatSichGeändert = _viewModel.ProjektWurdeGeaendert;
                DialogResult dialogResult = _projekt.Speichere(true);
                if (!(dialogResult == DialogResult.Cancel))
                {
                    if (projektHatSichGeändert)
                    {
                        _projekt.Blob(dialogResult == DialogResult.Yes, "ProjektÖffnen");
                    }
                    var viewModel = (ProjektViewModel) DataContext;
                    // The import reports whether it succeeded. On success the project gets no file
                    // name and no lock and is flagged as changed, so it counts as unsaved in the
                    // current format.
                    istAlteDatei = viewModel.LadeEigenesProjektAusAlterDatei(dateiUndPfad);
                    if (istAlteDatei)
                    {
                        Einstellungen.DateiName = "";
                        _projekt.EntsperreDatei();
                        _projekt.echterSpeicherNameVergeben = false;
                        _hauptfenster.DocumentName = Sollavex.Gemeinsam.WPF.Sprache.Lokalisation.GebeLaenderspezifischenText("Unbekannt");
                        var projektViewModel = (ProjektViewModel) DataContext;
                        projektViewModel.CadViewModel.ZeichneNeu();
                        projektViewModel.ProjektWurdeGeaendert = true;
                    }
                    else
                    {
                        MessageBox.Show(Sollavex.Gemeinsam.WPF.Sprache.Lokalisation.GebeLaenderspezifischenText("Datei konnte nicht geöffnet werden.") + "\nEndeun\n" + dateiUndPfad, Sollavex.Gemeinsam.WPF.Sprache.Lokalisation.GebeLaenderspezifischenText("Hinweis"), MessageBoxButton.OK, MessageBoxImage.Hand);
                        // Returning here skips closing the application menu, so it stays open
                        // after a failed import.
                        return;
                    }
                }
            }
            else
            {
                Fehler.Info("Die zu öffnende Datei wurde nicht gefunden: " + dateiUndPfad);
            }
            _hauptfenster.MRibbon.IsApplicationMenuOpen = false;
        }

        private void OnProjektÖffnenButtonClick(object sender, ExecuteRoutedEventArgs e)
        {
            try
            {
                OpenFileDialog öffneDateiDialog = new OpenFileDialog
                {
                    DefaultExt = Einstellungen.DateiEndung,
                    Filter = "Alle Dateien|*."+Einstellungen.DateiEndung+"|isokorb Dateien|*." + Einstellungen.DateiEndung + "|isokorb alte Dateien|*.is3"
                };

                // The dialog starts in the current save path only when that path is non-empty and
                // exists; otherwise the dialog picks its own start folder.
                var initialDirectory = _projekt.GetIsokorbAktuellesSpeichernPfad();
                if (!string.IsNullOrEmpty(initialDirectory) && Datei.IstVerzeichnisVorhanden(initialDirectory))
                {
                    öffneDateiDialog.InitialDirectory = initialDirectory;
                }

                var result = öffneDateiDialog.ShowDialog();

                // FilterIndex is 1-based and follows the filter the user selected, not the
                // extension of the chosen file. Filters 1 and 2 both list only DateiEndung files
                // and go to ÖffneDatei; filter 3 lists *.is3 files for the import.
                if (result == DialogResult.OK)
                    switch (öffneDateiDialog.FilterIndex)
                    {
                        case 1:
                        case 2:
                            ÖffneDatei(öffneDateiDialog.FileName);
                            break;
                        case 3:
                            ÖffneAlteDatei(öffneDateiDialog.FileName);
                            break;
                        default:
                            Fehler.Info("Falsch gewählter Projektname");
                            break;
                    }
            }
            catch (Exception ex)
            {
                // Any exception from the dialog or from opening is caught and reported with the
                // exception attached.
                Fehler.Info("Fehler beim Öffnen der Datei", ex, true);
            }
        }
    }
}
