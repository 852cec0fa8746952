/*
 * Code-behind for the project backstage page, which saves the project through a ProjektViewModel
 * and the static Einstellungen, creates backup copies and keeps the saved file locked. Assoziiere
 * must run first: it passes the view model from DataContext to the child backstage controls and
 * subscribes to its location-change event. Speichere decides whether to save, ask, or show the
 * Save As dialog, and every real save ends in SpeichereUnter(string, bool), which releases the
 * lock, writes, updates the title, the recently-used list and the changed flag, and then locks the
 * new file. While a save is running, _keineSicherheitsKopie is set so that
 * SpeichereSicherheitskopie does nothing, and the save methods clear it again before they return.
 */
namespace IsokorbKST.View.Steuerelemente
{
    using IsokorbKST.View.Steuerelemente.Drucken;
    using Sollavex.Gemeinsam.Allgemein;
    using Sollavex.Gemeinsam.Logbuch;
    using Sollavex.Gemeinsam.WPF.Sprache;
    using IsokorbKST.Properties;
    using IsokorbKST.ViewModels;
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Forms;
    using ActiproSoftware.Windows.Controls.Ribbon.Controls;
    using MessageBox = System.Windows.Forms.MessageBox;
    using Path = System.IO.Path;
    using UserControl = System.Windows.Controls.UserControl;
    using Einstellungen = IsokorbKST.Projekt.Einstellungen;
    using Sollavex.Gemeinsam.WPF;
    using ActiproSoftware.Windows.Controls.Ribbon;

    /// <summary>
    ///     Interaction logic for Projekt.xaml
    /// </summary>
    public partial class Projekt
    {
        /// <summary>
        /// Set in Assoziiere; used for the help pane, the window title and closing the application
        /// menu, so the save methods need Assoziiere to have run first.
        /// </summary>
        private Hauptfenster _hauptfenster;
        private ProjektViewModel _viewModel;
        /// <summary>
        /// False until a non-backup save through SpeichereUnter(string, bool) has set it; while
        /// false, saving always goes through the Save As dialog, and the default folder comes from
        /// the recently-used list instead of Einstellungen.DateiName.
        /// </summary>
        internal bool echterSpeicherNameVergeben;
        /// <summary>
        /// While true, SpeichereSicherheitskopie returns at once, so no backup is written in the
        /// middle of a save.
        /// </summary>
        internal bool _keineSicherheitsKopie;
        /// <summary>
        /// Path of the file that SperreDatei opens; SperreDatei() relocks it unless it is empty.
        /// </summary>
        internal string _speicherDateiPfad;
        /// <summary>
        /// Write handle kept open so that the saved project file stays locked; null when nothing is
        /// locked.
        /// </summary>
        private FileStream _offeneProjektDatei;

        /// <summary>
        /// Locks a project file by opening it for writing and keeping the stream. When the path
        /// changes, the old handle is released first and the new path is stored. A missing or busy
        /// file is only logged, so callers go on with the file unlocked.
        /// </summary>
        internal void SperreDatei(string DateiPfad)
        {
            if (this._speicherDateiPfad != DateiPfad)
            {
                this.EntsperreDatei();
                this._speicherDateiPfad = DateiPfad;
            }

            try
            {
                // This constructor shares the file for reading only, so other programs can still
                // read the file but cannot write to it while the handle is open.
                this._offeneProjektDatei = new FileStream(this._speicherDateiPfad, FileMode.Open, FileAccess.Write);
            }
            catch (Exception exception)
            {
                Fehler.Info("Die Datei konnte nicht gesperrt werden - möglicherweise ist sie geöffnet!", exception, true);
            }
        }

        /// <summary>
        /// Relocks the last stored path, for example after EntsperreDatei; it does nothing while no
        /// path has been stored yet.
        /// </summary>
        internal void SperreDatei()
        {
            if (this._speicherDateiPfad != "")
            {
                this.SperreDatei(this._speicherDateiPfad);
            }
        }

        /// <summary>
        /// Closes the handle and sets it to null, so calling it a second time does nothing.
        /// </summary>
        internal void EntsperreDatei()
        {
            if (this._offeneProjektDatei != null)
            {
                this._offeneProjektDatei.Close();
                this._offeneProjektDatei.Dispose();
                this._offeneProjektDatei = null;
            }
        }

        ///<summary>Die Projekt-Klasse stellt das Erscheinungsbild der 
        ///     Projektseite dar. Die Projektklasse wird durch Auswahl von 
        ///     "Projekt-Optionen" aus der Spalte auf der linken Seite des 
        ///     Ribbons über den Backstage in das Programm gelegt.</summary>
        public Projekt()
        {
            IniAnalytics.Start(this.GetType().Assembly,false);
            this.InitializeComponent();

            // A new page starts without a chosen file, so the first save opens the Save As dialog.
            this.echterSpeicherNameVergeben = false;
        }

        /// <summary>
        /// Der Funktion Assoziiere wird aus dem Hauptfenster heraus aufgerufen und
        /// gibt vor, zu welchem Hauptfenster das aktuelle Steuerelement gehört.
        /// </summary>
        /// <param name="hauptfenster">Das übergebende Hauptfenster</param>
        public void Assoziiere(Hauptfenster hauptfenster)
        {
            // The child Assoziiere methods take their arguments by ref, and "this" cannot be
            // passed by ref, so a local variable is used instead.
            var projektOberflaeche = this;
            this._hauptfenster = hauptfenster;

            this.Drucken.DataContext = (ProjektViewModel) this.DataContext;
            this.Drucken.Assoziiere(ref hauptfenster, ref projektOberflaeche);
            this.ProjektNeu.Assoziiere(ref this._hauptfenster, ref projektOberflaeche);
            this.ProjektNeu.DataContext = (ProjektViewModel) this.DataContext;
            this.ProjektÖffnen.DataContext = (ProjektViewModel) this.DataContext;
            this.ProjektÖffnen.Assoziiere(ref hauptfenster, ref projektOberflaeche);
            this.ProgrammUpdate.DataContext = (ProjektViewModel) this.DataContext;
            this.ProgrammUpdate.Assoziiere(ref projektOberflaeche);
            this.ProjektEigenschaften.DataContext = (ProjektViewModel) this.DataContext;
            this.ProjektExportieren.DataContext = (ProjektViewModel) this.DataContext;
            this.ProjektSpeichernBackstageTab.DataContext = (ProjektViewModel) this.DataContext;
            // The cast needs DataContext to be a ProjektViewModel; if it is null, the event
            // subscription on the next line throws.
            this._viewModel = (ProjektViewModel) this.DataContext;
            this._viewModel.ProjektOrtGeändert += this.ProjektOrtGeändert;
            // Called once right away so that the support control gets the current e-mail before
            // any change event fires.
            this.ProjektOrtGeändert(this, EventArgs.Empty);
        }

        /// <summary>
        /// Speichert das aktuelle Projekt mit Nachfrage
        /// </summary>
        public DialogResult Speichere(bool nachfragen)
        {
            // Returns Cancel when the user aborts, No when nothing was saved or the user declined,
            // and otherwise the result of SpeichereUnter; the save button handler uses Cancel to
            // skip the Blob call.
            var res = DialogResult.Cancel;
            this._keineSicherheitsKopie = true;

            // Without a prompt and without a chosen file name, saving goes straight to the Save As
            // dialog, even if the view model reports no changes.
            if (!nachfragen && !this.echterSpeicherNameVergeben)
            {
                res = this.SpeichereUnter();
                this._keineSicherheitsKopie = false;
                return res;
            }

            var speichernIsNötig = false;
            if (this._viewModel != null)
            {
                // If no view model is associated, the project counts as unchanged and No is
                // returned.
                speichernIsNötig = this._viewModel.ProjektWurdeGeaendert;
            }

            if (!speichernIsNötig)
            {
                res = DialogResult.No;
                this._keineSicherheitsKopie = false;
                return res;
            }

            res = DialogResult.Yes;
            if (nachfragen)
            {
                res = MessageBox.Show(Lokalisation.GebeLaenderspezifischenText("Wollen Sie vor dem Beenden Ihre Änderungen speichern?"), Lokalisation.GebeLaenderspezifischenText("Änderungen speichern?"),
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            }

            if (res == DialogResult.No)
            {
                this._keineSicherheitsKopie = false;
                return res;
            }

            if (res == DialogResult.Cancel)
            {
                this._keineSicherheitsKopie = false;
                return res;
            }

            // The view model writes its state into Einstellungen before the file name is checked
            // or the dialog opens.
            this._viewModel.SpeichereProjekt();

            // Wenn keine Datei mit gewähnter Endung existiert, wird SpeichereUnter aufgerufen.
            if (Einstellungen.DateiName == "")
            {
                // Example: the user answers Yes, no file name exists, and the dialog is cancelled;
                // the prompt appears again, Yes reopens the dialog, and No or Cancel ends the loop
                // with that result. Without a prompt, the loop shows the dialog again until a file
                // is chosen.
                res = this.SpeichereUnter();
                while (res == DialogResult.Cancel)
                {
                    res = DialogResult.Yes;
                    if (nachfragen)
                    {
                        res = MessageBox.Show(Lokalisation.GebeLaenderspezifischenText("Sie müssen Ihr Projekt zuerst an einem Ort speichern, bevor Sie es öffnen können. Wollen Sie Ihr Projekt speichern?"), Lokalisation.GebeLaenderspezifischenText("Projekt speichern?"),
                                                                           MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    }

                    if (res == DialogResult.No)
                    {
                        this._keineSicherheitsKopie = false;
                        return res;
                    }

                    if (res == DialogResult.Cancel)
                    {
                        this._keineSicherheitsKopie = false;
                        return res;
                    }

                    res = this.SpeichereUnter();
                }

                // Switches the backstage to the project properties tab after saving under a new
                // name.
                this.ProjektEigenschaftenBackstageTab.IsSelected = true;
            }
            else
            {
                // A project opened from a backup copy has its backup file deleted only here, when it
                // is about to be saved, and its name is mapped back to the regular file name. When
                // nothing is saved, the backup stays.
                if (Einstellungen.DateiName.Contains(Settings.Default.SicherheitsDateiSubstring))
                {
                    // The backup copy is deleted before the name is mapped back, so the deleted
                    // path is the backup file and not the regular file.
                    this.LöscheSicherheitskopie(Einstellungen.DateiName);
                    Einstellungen.DateiName = Einstellungen.DateiName.Replace(Settings.Default.SicherheitsDateiSubstring, "");
                }

                // SpeichernUnter, falls der Dateiname vergeben ist - wird dieses nicht gedrückt, wird die aktuelle Datei geschlossen
                if (!this.echterSpeicherNameVergeben)
                {
                    res = this.SpeichereUnter();
                    while (res == DialogResult.Cancel)
                    {
                        res = DialogResult.Yes;
                        if (nachfragen)
                        {
                            res = MessageBox.Show(Lokalisation.GebeLaenderspezifischenText("Sie müssen Ihr Projekt zuerst an einem Ort speichern, bevor Sie es öffnen können. Wollen Sie Ihr Projekt speichern?"), Lokalisation.GebeLaenderspezifischenText("Projekt speichern?"),
                                               MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        }

                        if (res == DialogResult.No)
                        {
                            this._keineSicherheitsKopie = false;
                            return res;
                        }

                        if (res == DialogResult.Cancel)
                        {
                            this._keineSicherheitsKopie = false;
                            return res;
                        }

                        res = this.SpeichereUnter();
                    }
                }
                else
                {
                    // A file name has already been chosen, so the project is written to it again
                    // without a dialog.
                    res = this.SpeichereUnter(Einstellungen.DateiName);
                }

                // Closes the backstage menu after a save to an existing name.
                this._hauptfenster.MRibbon.IsApplicationMenuOpen = false;
            }
            // Die Sicherheitsdatei ist in SpeicherUnter() gelöscht worden.
            this._keineSicherheitsKopie = false;
            return res;
        }

        /// <summary>
        /// Writes a backup copy next to the project without touching the lock, the title, the
        /// recently-used list or the changed flag. Example: DateiName "C:\P\Haus.ext" with
        /// DateiEndung "ext" gives "C:\P\Haus" + SicherheitsDateiSubstring + ".000.ext"; without a
        /// name, "Autosave" in the current save folder is used. Errors are only logged.
        /// </summary>
        public void SpeichereSicherheitskopie()
        {
            try
            {
                if (this._keineSicherheitsKopie)
                {
                    return;
                }

                var neusterProjektname = Einstellungen.DateiName;
                var temp = "";
                // The view model's state is written into Einstellungen first, so that the backup
                // holds the current data.
                this._viewModel.SpeichereProjekt();
                var temp2 = this.GetIsokorbAktuellesSpeichernPfad();
                if (neusterProjektname == "")
                {
                    neusterProjektname = "Autosave";
                    neusterProjektname = temp2 + neusterProjektname;
                }
                else
                {
                    // This removes the extension, so the backup suffix goes before it.
                    neusterProjektname = neusterProjektname.Replace("." + Einstellungen.DateiEndung, "");
                }
                
                // A project opened from a backup already carries the substring, so only ".000" and
                // the extension are added and the substring does not appear twice.
                if (!neusterProjektname.Contains(Settings.Default.SicherheitsDateiSubstring))
                {
                    temp = neusterProjektname + Settings.Default.SicherheitsDateiSubstring + ".000." + Einstellungen.DateiEndung;
                }
                else
                {
                    temp = neusterProjektname + ".000." + Einstellungen.DateiEndung;
                }
                // Sicherheitskopie erstellen 
                this.SpeichereUnter(temp, true);
            }
            catch (Exception exception)
            {
                Fehler.Info("Fehler beim erstellen der Sicherheitskopie", exception, true);
            }
        }

        /// <summary>
        /// Deletes the given file if it exists; a missing file, a file in use and any other error
        /// are only logged, so callers always go on with their save.
        /// </summary>
        public void LöscheSicherheitskopie(string dateiName)
        {
            // Sicherheitskopie löschen 
            var file = new FileInfo(dateiName);
            try
            {
                if (file.Exists)
                {
                    file.Delete();
                }
                else
                {
                    Fehler.Info("Das Projekt " + dateiName + " existiert nicht");
                }
            }
            catch (IOException e)
            {
                // Manchmal sind beim Zugriff Fehlermeldungen aufgetreten von wegen, das File kann nicht gelöscht werden da es in Gebrauch ist.
                // Das hier wurde nur gelogt.
                Fehler.Info("Projekt konnte IOError, wahrscheinlich in Benutzung: ", e, true);
                
            }
            catch (Exception exception)
            {
                Fehler.Info("Fehler beim löschen der Sicherheitskopie", exception, true);
            }
        }


        // Öffnet das Dialogfenster zum Speichern unter
        private DialogResult SpeichereUnter()
        {
            // Returns the result of SpeichereUnter(string, bool) after the user confirms, and
            // Cancel if the dialog is dismissed, an unexpected filter index comes back, or an
            // exception is thrown.
            var res = DialogResult.Cancel;
            try
            {
                this._viewModel.SpeichereProjekt();
                // Standardsdateinamensvorlagename. 
                // Falls der Benutzer noch keinen richtigen Speicherort oder Namen vergeben hat, wird
                // ein Standardfilename "Isokorb" vergeben. Danach, falls er einen Namen vergeben hat,
                // wird der Dateiname verwendet.

                var standardSpeicherFilename = ""; // liefert den Dateinamen ohne Endung
                if (this.echterSpeicherNameVergeben)
                {
                    // Example: DateiName "C:\P\Haus" + substring + ".ext" gives the suggested name
                    // "Haus", so the dialog never offers the backup name.
                    var nameOhneSicherheitssubstring = Einstellungen.DateiName.Replace(Settings.Default.SicherheitsDateiSubstring, "");
                    standardSpeicherFilename = Path.GetFileNameWithoutExtension(nameOhneSicherheitssubstring);
                }
                else
                {
                    standardSpeicherFilename = "Isokorb";
                    if (this._viewModel.ProjektName != "")
                    {
                        standardSpeicherFilename = this._viewModel.ProjektName;
                    }
                }

                // GetIsokorbAktuellesSpeichernPfad always returns a folder ending in a backslash,
                // so the name can be appended directly.
                var speicherPfad = this.GetIsokorbAktuellesSpeichernPfad();

                var standardDateiNameMitPfad = speicherPfad + standardSpeicherFilename + "." + Einstellungen.DateiEndung;

                var speichernUnterVorPloetz = new SaveFileDialog()
                {
                    FileName = Path.GetFileNameWithoutExtension(standardDateiNameMitPfad),
                    InitialDirectory = speicherPfad,
                    Filter = @"ISOKORB-Datei (*." + Einstellungen.DateiEndung + @")|*." + Einstellungen.DateiEndung,
                    FilterIndex = 1,
                    DefaultExt = Einstellungen.DateiEndung,
                    AddExtension = true,
                    OverwritePrompt = true
                };
                // OverwritePrompt makes the dialog itself ask before an existing file is replaced.
                if (speichernUnterVorPloetz.ShowDialog() == DialogResult.OK)
                {
                    // The name is rebuilt from folder plus name without extension, so any
                    // extension the user typed is replaced: "D:\X\Plan.txt" becomes
                    // "D:\X\Plan.ext" when DateiEndung is "ext".
                    var nameUndPfadOhneEndung = Path.GetDirectoryName(speichernUnterVorPloetz.FileName) + @"\" + Path.GetFileNameWithoutExtension(speichernUnterVorPloetz.FileName);
                    // The dialog has a single filter, so index 1 is the only expected case.
                    switch (speichernUnterVorPloetz.FilterIndex)
                    {
                        case 1:
                            nameUndPfadOhneEndung = nameUndPfadOhneEndung + "." + Einstellungen.DateiEndung;
                            // Zuerst löschen wir erstmal die alte Datei, falls sie existiert. 
                            if (Einstellungen.DateiName.Contains(Settings.Default.SicherheitsDateiSubstring))
                            {
                                // If the current project was a backup copy, that backup is deleted
                                // before the project is saved under the new name.
                                this.LöscheSicherheitskopie(Einstellungen.DateiName);
                            }
                            res = this.SpeichereUnter(nameUndPfadOhneEndung);

                            break;
                        default:
                            Fehler.Info("Wie bitte? ");
                            res = DialogResult.Cancel;
                            break;
                    }
                }
                else
                {
                    res = DialogResult.Cancel;
                }

                // The properties tab is selected even when the dialog was cancelled.
                this.ProjektEigenschaftenBackstageTab.IsSelected = true;
                return res;
            }
            catch (Exception exc)
            {
                Fehler.Info("Fehler in SpeicherUnter", exc, true);
                return DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Speichert das Projekt unter Berücksichtung der ausgewählten Datei
        /// </summary>
        /// <param name="pfadUndDateiname">Dateiname sollte mit angehängter Endung übergeben werden</param>
        /// <param name="istSicherungskopie">Wenn nicht, dann wird eine Sicherungskopiebehandlung unterlassen, weil sie sonst n-tausend mal aufgerufen wird.</param>
        /// <returns>Ergebnis des Speicherns mit oder ohne Fehlermeldung</returns>
        public DialogResult SpeichereUnter(string pfadUndDateiname, bool istSicherungskopie = false)
        {
            // The result is always Yes; failures inside Einstellungen.SpeichereUnter are not
            // turned into another result here.
            var res = DialogResult.Yes;

            // Datei muss geschlossen werden, um sie neu schreiben zu können.
            if (!istSicherungskopie)
            {
                // A backup save leaves the lock on the real project file alone, because it writes
                // a different file.
                this.EntsperreDatei();
            }
            
            // For a regular save the lock is released before this write and set again afterwards
            // on the new path, so the file is locked again when the method returns.
            Einstellungen.SpeichereUnter(pfadUndDateiname);

            if(!istSicherungskopie)
            {
                if (!this.echterSpeicherNameVergeben)
                {
                    this.echterSpeicherNameVergeben = true;
                }
                // Only regular saves go into the recently-used list and the window title, so
                // backup names never show up there.
                this.ProjektÖffnen.ProjektÖffnenZuletzt.FügeHinzu(pfadUndDateiname);
                
                // Titelleiste des Fensters mit neuem Dateinamen versehen
                this._hauptfenster.DocumentName = Datei.GibDateiname(pfadUndDateiname);
                // The project now counts as unchanged until the view model sets the flag again, so
                // a later Speichere(true) returns No without asking.
                this._viewModel.ProjektWurdeGeaendert = false;
                this.SperreDatei(pfadUndDateiname);
            }

            return res;
        }

        /// <summary>
        /// Passes the current positions, the saved flag and an event label to Einstellungen.Blob;
        /// any exception is logged and not passed on.
        /// </summary>
        public void Blob(bool dataSaved, string blobEvent)
        {
            try
            {
                Einstellungen.Blob(this._viewModel.Positionen, dataSaved, blobEvent);
            }
            catch (Exception exception)
            {
                Fehler.Info("Fehler in die BLOB-Datenbank zu kriegen.", exception, true);
            }
        }

        /// <summary>
        /// Returns the folder to save in, always ending in a backslash. Example: DateiName
        /// "C:\P\Haus.ext" gives "C:\P\". If the chosen folder does not exist, the ISOKORB_KST
        /// folder under the user's documents is used and created if needed.
        /// </summary>
        public string GetIsokorbAktuellesSpeichernPfad()
        {
            string speicherPfad;
            if (this.echterSpeicherNameVergeben)
            {
                speicherPfad = Path.GetDirectoryName(Einstellungen.DateiName);
            }
            else
            {
                speicherPfad = this.ProjektÖffnen.ProjektÖffnenZuletzt.ZuletztVerwendeterSpeicherPfad();
            }

            // An empty path gets no backslash; Directory.Exists("") is false, so it falls through
            // to the default folder.
            if (speicherPfad != "" && !speicherPfad.EndsWith(@"\"))
            {
                speicherPfad += @"\";
            }
            //Falls der vorher ausgewählte Pfad nicht vorhanden ist, ersetze den mit dem Hauptordnerpfad
            if (!Directory.Exists(speicherPfad))
            {
                var ordner = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                speicherPfad = ordner + @"\ISOKORB_KST\";
                // Falls der Pfad nicht existiert, wird er erstellt.
                if (!Directory.Exists(speicherPfad))
                {
                    Directory.CreateDirectory(speicherPfad);
                }
            }

            return speicherPfad;
        }

        /// <summary>
        /// Closes the main window; a Closing handler can still cancel this.
        /// </summary>
        private void OnProgrammAusschaltenClick(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.MainWindow.Close();

            // Das hier kann nicht mit dem Ergebnis von Close verfolgt werden. 
            // Wenn man abbricht, dann soll man immer noch drinbleiben. 
            if (System.Windows.Application.Current.MainWindow != null)
            {
                // Closing was cancelled, so the backstage menu is closed and the user stays in the
                // program.
                this._hauptfenster.MRibbon.IsApplicationMenuOpen = false;
            }
        }

        internal void OnBackstageTabClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // The help topic key is the tab's Name; a sender that is not a BackstageTab makes
                // the cast throw, and this is only logged.
                var tag = ((BackstageTab) sender).Name;
                this._hauptfenster.AndockfensterHilfe.GeheZu(tag);
            }
            catch (Exception ex)
            {
                Fehler.Info("Fehler in Hilfeaufruf", ex, true);
            }
        }

        internal void OnProjektSpeichernButtonClick(object sender, RoutedEventArgs e)
        {
            this._hauptfenster.AndockfensterHilfe.GeheZu("ProjektSpeichern");
            // Saves without a prompt; a dialog is shown only when no file name has been chosen.
            var speichernProjektAnswer = this.Speichere(false);
            if (speichernProjektAnswer != DialogResult.Cancel)
            {
                // No (nothing changed or declined) is still reported, with dataSaved false; only
                // Cancel skips the report.
                this.Blob(speichernProjektAnswer == DialogResult.Yes, "Manually Saved");
            }
            
        }


        internal void OnProjektSpeichernUnterButtonClick(object sender, RoutedEventArgs e)
        {
            // Stops backups from being written while the Save As dialog is open; the flag is
            // cleared again at the end of this handler.
            this._keineSicherheitsKopie = true;

            this._hauptfenster.AndockfensterHilfe.GeheZu("ProjektSpeichernUnter");
            var speichernProjektAnswer = this.SpeichereUnter();
            if (speichernProjektAnswer != DialogResult.Cancel)
            {
                this.Blob(speichernProjektAnswer == DialogResult.Yes, "Manually Saved");
            }
            this.ProjektEigenschaftenBackstageTab.IsSelected = true;
            this._keineSicherheitsKopie = false;
        }

        private void ProjektOrtGeändert(object sender, EventArgs eventArgs)
        {
            // Copies the current e-mail from the view model's KSTObject into the support control
            // each time the view model reports a new project location.
            var email = this._viewModel.KSTObject.Email;
            Support1.SupportControl1.Email = email;
        }
    }
}
