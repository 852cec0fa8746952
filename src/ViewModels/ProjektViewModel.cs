/*
 * Mirrors project metadata from a shared Model into bindable properties and writes edits back
 * through the model's Setze methods. Print footers and the auto-update flag are stored in the
 * application settings instead. SetzeEigenschaften copies every value from the model after
 * construction, on a new project and after loading. Because each setter goes through
 * OnPropertyChanged, which also marks the project as changed, the create and load methods clear
 * that flag only after copying. The model's EigenschaftenGeändert and ErgebnisGeändert events also
 * mark the project as changed. Two DataTable builders produce the parts list: one row block per
 * position, and one row per summed product.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.IO;
using IsokorbKST.Annotations;
using IsokorbKST.Models;
using ActiproSoftware.Collections.ObjectModel;
using Sollavex.Gemeinsam.WPF.Sprache;
using IsokorbKST.Models.Einheiten;
using IsokorbKST.Projekt;
using Ixlavio.Calculation.Isokorb.KST.Main;
using System.Globalization;
using Ixlavio.Calculation.Isokorb.KST.Main.KstPositionsListe;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System;

namespace IsokorbKST.ViewModels
{
    public class ProjektViewModel : INotifyPropertyChanged
    {
        public event EventHandler ProjektOrtGeändert;

        #region Felder

        private readonly Model _model;

        private string _projektName;
        private string _projektBemerkung;
        private string _projektNummer;
        private string _projektNutzer;
        private string _projektDateiDatumErstellt;
        private string _projektDateiDatumGeändert;

        private string _projektOrt;
        private string _zulassung;
        private string _fußzeile1;
        private string _fußzeile2;
        private string _kstMainVersion;
        private string _quellPfadFürMSI;
        private bool _automatischAktualisieren;
        /// <summary>
        /// Set by every OnPropertyChanged call and by both model events. Only the create and load
        /// methods clear it; SpeichereProjekt leaves it unchanged.
        /// </summary>
        private bool _projektWurdeGeaendert;
        private int _zulassungsIndex;
        private EinheitenViewModel _einheitenViewModel;

        #endregion

        #region Ctor und Eigenschaften

        public bool ProjektWurdeGeaendert
        {
            get { return _projektWurdeGeaendert; }
            set { _projektWurdeGeaendert = value; }
        }

        public List<string> ProjektOrtListe => _model.ProjektOrtListe;

        public List<KulturInfo> LaenderSprachenListe => _model.LaenderSprachenModel.KulturenListe;

        /// <summary>
        /// Comes from the constructor, so this view model and its creator share one CAD view model.
        /// </summary>
        public CADViewModel CadViewModel { get; private set; }

        public bool DownloadErfolgreich { get; set; }

        public KstMain KSTObject => _model.KSTObject;

        public ObservableCollection<KstMain> Positionen => _model.Projekt;

        public EinheitenViewModel EinheitenViewModel { get; private set; }

        public string ProjektOrt
        {
            get
            {
                return _projektOrt;
            }
            set
            {
                _projektOrt = value;
                _model.SetzeProjektOrt(value);
                OnPropertyChanged("ProjektOrt");
                // The event fires on every assignment, including the one in SetzeEigenschaften, so
                // listeners also hear about it when a project is created or loaded.
                SendeProjektOrtGeändertEvent();
            }
        }

        /// <summary>
        /// Wird für Check benötigt (KSTObject kann noch nicht initialisiert sein).
        /// </summary>
        public string KstMainVersion
        {
            get
            {
                return _kstMainVersion;
            }
            // No notification is raised here, and the change flag is not set.
            set
            {
                _kstMainVersion = value;
            }
        }

        public string Fußzeile1
        {
            get
            {
                return _fußzeile1;
            }
            set
            {
                _fußzeile1 = value;
                // The footer is written to the application settings instead of the model, so it is
                // not part of the project values copied from the model.
                Properties.Settings.Default.Drucken_Fußzeile1 = _fußzeile1;
                OnPropertyChanged("Fußzeile1");
            }
        }
        public string Fußzeile2
        {
            get
            {
                return _fußzeile2;
            }
            set
            {
                _fußzeile2 = value;
                Properties.Settings.Default.Drucken_Fußzeile2 = _fußzeile2;
                OnPropertyChanged("Fußzeile2");
            }
        }

        public bool AutomatischAktualisieren
        {
            get
            {
                return _automatischAktualisieren;
            }
            set
            {
                _automatischAktualisieren = value;
                // Stored in the application settings like the footers, not in the model.
                Properties.Settings.Default.AutomatischAktualisieren = _automatischAktualisieren;
                OnPropertyChanged("AutomatischAktualisieren");
            }
        }

        public string ProjektName
        {
            get
            {
                return _projektName;
            }
            set
            {
                _projektName = value;
                _model.SetzeProjektName(value);
                OnPropertyChanged("ProjektName");
            }
        }

        public string ProjektBemerkung
        {
            get
            {
                return _projektBemerkung;
            }
            set
            {
                _projektBemerkung = value;
                _model.SetzeProjektBemerkung(value);
                OnPropertyChanged("ProjektBemerkung");
            }
        }

        public string ProjektNummer
        {
            get
            {
                return _projektNummer;
            }
            set
            {
                _projektNummer = value;
                _model.SetzeProjektNummer(value);
                OnPropertyChanged("ProjektNummer");
            }
        }

        public string ProjektNutzer
        {
            get
            {
                return _projektNutzer;
            }
            set
            {
                _projektNutzer = value;
                _model.SetzeProjektNutzer(value);
                OnPropertyChanged("ProjektNutzer");
            }
        }

        public string ProjektDateiDatumErstellt
        {
            get
            {
                return _projektDateiDatumErstellt;
            }
            set
            {
                _projektDateiDatumErstellt = value;
                _model.SetzeProjektDateiDatumErstellt(value);
                OnPropertyChanged("ProjektDateiDatumErstellt");
            }
        }

        public string ProjektDateiDatumGeändert
        {
            get
            {
                return _projektDateiDatumGeändert;
            }
            set
            {
                _projektDateiDatumGeändert = value;
                _model.SetzeProjektDateiDatumGeändert(value);
                OnPropertyChanged("ProjektDateiDatumGeändert");
            }
        }

        public string QuellPfadFürMSI
        {
            get
            {
                return _quellPfadFürMSI;
            }
            set
            {
                _quellPfadFürMSI = value;
            }
        }

        public string ProjektDateiName
        {
            get
            {
                // Example: a stored path ending in "Projekte\Halle" gives "Halle". If the file
                // name part is empty, the project name is used; if that is empty too, the resource
                // placeholder is used.
                var pfad = Einstellungen.DateiPfadOhneEndung;
                pfad = Path.GetFileName(pfad);
                if (pfad == "")
                {
                     pfad = ProjektName;
                }
                if (pfad == "")
                {
                     pfad = Properties.Resources.PFAD_OHNE_NAME;
                }
                return pfad;
            }
        }

        /// <summary>
        /// SetzeEigenschaften runs through every setter, so the change flag is already true when
        /// construction finishes. The model events are subscribed afterwards, so the initial copy
        /// does not come through them.
        /// </summary>
        public ProjektViewModel(Model model, CADViewModel cadViewModel)
        {
            _model = model;
            CadViewModel = cadViewModel;
            SetzeEigenschaften();
            EinheitenViewModel = new EinheitenViewModel(_model.EinheitenModel);
            _model.EigenschaftenGeändert += ProjektGeändert;
            _model.ErgebnisGeändert += ProjektGeändert;
        }
        #endregion
        public EinheitenModel Einheiten => _model.EinheitenModel;

        private void ProjektGeändert(object sender, EventArgs eventArgs)
        {
            
            _projektWurdeGeaendert = true;
        }

        /// <summary>
        /// Reassigning the footers and auto-update flag writes the same values back to the
        /// settings. It also raises notifications and sets the change flag. The shared translator's
        /// culture is set from the calculation object here.
        /// </summary>
        private void SetzeEigenschaften()
        {
            ProjektName = _model.ProjektName;
            ProjektBemerkung = _model.ProjektBemerkung;
            ProjektNummer = _model.ProjektNummer;
            ProjektNutzer = _model.ProjektNutzer;
            ProjektDateiDatumErstellt = _model.ProjektDateiDatumErstellt;
            ProjektDateiDatumGeändert = _model.ProjektDateiDatumGeändert;
            Fußzeile1 = Properties.Settings.Default.Drucken_Fußzeile1;
            Fußzeile2 = Properties.Settings.Default.Drucken_Fußzeile2;
            AutomatischAktualisieren = Properties.Settings.Default.AutomatischAktualisieren;
            ProjektOrt = _model.ProjektOrt;
            // Reads _model.KSTObject directly, so it must already exist when this runs.
            NormTranslator.Instance.KulturDesc = _model.KSTObject.Kultur;
            KstMainVersion = _model.KstMainVersion;
            DownloadErfolgreich = false;
        }

        public void ErzeugeNeuesProjekt()
        {
            _model.ErstelleNeuesProjekt();
            SetzeEigenschaften();
            // The dates are cleared after the copy, so a new project shows no file dates.
            ProjektDateiDatumErstellt = "";
            ProjektDateiDatumGeändert = "";
            // Cleared last, because every setter above has just set it to true.
            _projektWurdeGeaendert = false;
        }

        public void LadeEigenesProjekt(string dateiUndPfad)
        {
            _model.LadeProjektAusXML(dateiUndPfad);
            SetzeEigenschaften();
            _projektWurdeGeaendert = false;
        }

        public bool LadeEigenesProjektAusAlterDatei(string dateiUndPfad)
        {
            // When the old file cannot be loaded, the properties and the change flag stay as they
            // were, and false is returned.
            var machbar = _model.LadeProjektAusAlterDatei(dateiUndPfad);
            if (machbar)
            {
                SetzeEigenschaften();
                _projektWurdeGeaendert = false;
            }
            return machbar;
        }

        /// <summary>
        /// Saving does not reset the change flag; the caller must do that if needed.
        /// </summary>
        public void SpeichereProjekt()
        {
            _model.SpeichereProjektInXML();
        }

        /// <summary>
        /// Builds a four-column parts list: Position, Nummer, Bezeichnung and Anzahl. Each position
        /// gets a header row, then one row for each of its four counts that is above zero. Example:
        /// AnzahlSn 2, AnzahlSv 0, Anzahl20erDZST 4 and Anzahl30erDZST 0 give three rows: the
        /// header, the Sn designation with 2, and the translated 20/30C label with 4.
        /// </summary>
        public System.Data.DataTable StücklisteTabelle (CultureInfo cultur)
        {
            var Ergebnis = new System.Data.DataTable();
            var column = new System.Data.DataColumn();

            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Position";

            Ergebnis.Columns.Add(column);
            column = new System.Data.DataColumn();

            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Nummer";

            Ergebnis.Columns.Add(column);
            column = new System.Data.DataColumn();

            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Bezeichnung";

            Ergebnis.Columns.Add(column);
            column = new System.Data.DataColumn();

            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "Anzahl";

            Ergebnis.Columns.Add(column);
            foreach (var positionMain in _model.Projekt)
            {
                var dataRow = Ergebnis.NewRow();
                dataRow[0] = positionMain.ItemPosName;
                dataRow[1] = positionMain.ItemPosNo;
                dataRow[2] = "";
                // The header row leaves Anzahl unset, so the Int32 column keeps DBNull there.
                Ergebnis.Rows.Add(dataRow);
                if (positionMain.AnzahlSn > 0)
                {
                    dataRow = Ergebnis.NewRow();
                    dataRow[0] = "";
                    dataRow[1] = "";
                    // The Sn and Sv designations come straight from the position. Only the two
                    // DZST labels are translated into the requested culture.
                    dataRow[2] = positionMain.BestellbezeichnungSn;
                    dataRow[3] = positionMain.AnzahlSn;
                    Ergebnis.Rows.Add(dataRow);
                }
                if (positionMain.AnzahlSv > 0)
                {
                    dataRow = Ergebnis.NewRow();
                    dataRow[0] = "";
                    dataRow[1] = "";
                    dataRow[2] = positionMain.BestellbezeichnungSv;
                    dataRow[3] = positionMain.AnzahlSv;
                    Ergebnis.Rows.Add(dataRow);
                }
                if (positionMain.Anzahl20erDZST > 0)
                {
                    dataRow = Ergebnis.NewRow();
                    dataRow[0] = "";
                    dataRow[1] = "";
                    dataRow[2] = Sollavex.Gemeinsam.WPF.Sprache.Lokalisation.ÜbersetzeTextInGegebeneKultur(
                        @"VST-DZST 20/30C", cultur, true);
                    dataRow[3] = positionMain.Anzahl20erDZST;
                    Ergebnis.Rows.Add(dataRow);
                }
                if (positionMain.Anzahl30erDZST > 0)
                {
                    dataRow = Ergebnis.NewRow();
                    dataRow[0] = "";
                    dataRow[1] = "";
                    dataRow[2] = Sollavex.Gemeinsam.WPF.Sprache.Lokalisation.ÜbersetzeTextInGegebeneKultur(
                        @"VST-DZST 30/45C", cultur, true);
                    dataRow[3] = positionMain.Anzahl30erDZST;
                    Ergebnis.Rows.Add(dataRow);
                }
            }
            return Ergebnis;
        }
        /// <summary>
        /// Builds a three-column summary: Nr, Bezeichnung and Anzahl. It copies every project
        /// position into a new Positionsliste and lets getProduktSummen group them into product
        /// totals.
        /// </summary>
        public System.Data.DataTable StücklisteSummenTabelle(CultureInfo cultur)
        {
            var Ergebnis = new System.Data.DataTable();
            var column = new System.Data.DataColumn();

            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Nr";
            Ergebnis.Columns.Add(column);

            column = new System.Data.DataColumn();

            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Bezeichnung";
            Ergebnis.Columns.Add(column);

            column = new System.Data.DataColumn();

            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "Anzahl";
            Ergebnis.Columns.Add(column);

            var pliste = new Positionsliste();
            foreach (var positionMain in _model.Projekt)
            {
                pliste.PositionsListe.Add(positionMain);
            }
            var zeilenMitSumme = pliste.getProduktSummen(pliste.PositionsListe);
            var counter = 0;
            foreach (var produktsumme in zeilenMitSumme)
            {
                var bezeichnung = produktsumme.Bezeichnung;
                // When a total has no description but does have a key, the key is translated and
                // shown instead. When both are empty, the row shows an empty description.
                if (bezeichnung == "" && produktsumme.Key != "")
                {
                    bezeichnung = Sollavex.Gemeinsam.WPF.Sprache.Lokalisation.ÜbersetzeTextInGegebeneKultur(
                        produktsumme.Key, cultur, true);
                }

                var dataRow = Ergebnis.NewRow();
                // Only the first row gets the translated "Nr" text in the Nr column. Example:
                // three totals give "Nr" in row one and an empty Nr cell in rows two and three.
                if (counter == 0)
                {
                    dataRow[0] = Sollavex.Gemeinsam.WPF.Sprache.Lokalisation
                        .ÜbersetzeTextInGegebeneKultur("Nr", cultur, true);
                }
                counter++;
                dataRow[1] = bezeichnung;
                dataRow[2] = produktsumme.Anzahl;

                Ergebnis.Rows.Add(dataRow);
            }
            return Ergebnis;

        }
        #region INotifyPropertyChanged Member

        public event PropertyChangedEventHandler PropertyChanged;
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            // Every notification marks the project as changed, including those raised while
            // SetzeEigenschaften copies values from the model.
            _projektWurdeGeaendert = true;
        }
        #endregion
        private void SendeProjektOrtGeändertEvent()
        {
            // Sent with this view model as the sender and no event data, right after ProjektOrt
            // has been stored and notified.
            ProjektOrtGeändert?.Invoke(this,EventArgs.Empty); 
        }
    }
}
