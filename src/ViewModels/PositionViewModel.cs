/*
 * Keeps a project's position list and the editing state of the current position in step with a
 * shared Model. Each setter stores its value in a backing field and passes it to the matching
 * Setze method of the model; only Projekt, ItemAktuellePosition and HatMehrerePositionen raise
 * PropertyChanged. The constructor subscribes to the model's EigenschaftenGeändert event and then
 * copies the model's values through these setters, so each one is also written back once. Each
 * time the model reports a change, HatMehrerePositionen is recomputed from the size of the project
 * collection.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using IsokorbKST.Models;
using Ixlavio.Calculation.Isokorb.KST.Main;

namespace IsokorbKST.ViewModels
{
    public class PositionViewModel : INotifyPropertyChanged
    {
        #region Felder

        /// <summary>
        /// Shared model; every setter except HatMehrerePositionen forwards its value here.
        /// </summary>
        private readonly Model _model;

        private ObservableCollection<KstMain> _projekt;
        private string _neuePositionName;
        private string _positionsNamen;
        private string _positionsBemerkung;
        private int _positionsAnzahl;
        private bool _positionLöschen;
        private bool _positionKopieren;
        internal bool _hatMehrerePositionen;
        private KstMain _itemAktuellePosition;

        #endregion

        #region Eigenschaften

        public ObservableCollection<KstMain> Projekt
        {
            get { return _projekt; }
            set
            {
                _projekt = value;
                // Also notifies HatMehrerePositionen so bindings re-read it; the field itself is
                // recomputed only when the model raises EigenschaftenGeändert.
                _model.SetzeProjekt(_projekt);
                OnPropertyChanged(nameof(Projekt));
                OnPropertyChanged(nameof(HatMehrerePositionen));
            }
        }

        public string Positionsnamen
        {
            get { return _positionsNamen; }
            set
            {
                _positionsNamen = value;
                _model.SetzePositionsname(value);
            }
        }

        public int PositionsAnzahl
        {
            get { return _positionsAnzahl; }
            set
            {
                _positionsAnzahl = value;
                _model.SetzePositionsAnzahl(value);
            }
        }

        public string PositionsBemerkung
        {
            get { return _positionsBemerkung; }
            set
            {
                _positionsBemerkung = value;
                _model.SetzePositionsBemerkung(value);
            }
        }

        public string NeuePositionName
        {
            get { return _neuePositionName; }
            set
            {
                _neuePositionName = value;
                _model.SetzeNeuePosition(value);
            }
        }

        public bool PositionLöschen
        {
            get { return _positionLöschen; }
            set
            {
                _positionLöschen = value;
                _model.SetzePositionLöschen(value);
            }
        }

        public bool HatMehrerePositionen
        {
            get { return _hatMehrerePositionen; }
            set
            {
                _hatMehrerePositionen = value;
                OnPropertyChanged(nameof(HatMehrerePositionen));
            }
        }

        public bool PositionKopieren
        {
            get { return _positionKopieren; }
            set
            {
                _positionKopieren = value;
                _model.SetzePositionKopieren(value);
            }
        }

        public KstMain ItemAktuellePosition
        {
            get { return _itemAktuellePosition; }
            set
            {
                // A null selection is dropped, so the last item and the model's index stay as they
                // were.
                if (value == null) { return; }
                _itemAktuellePosition = value;

                // IndexOf searches _projekt, so Projekt must be set first; an item not in the
                // collection gives -1, which is passed on unchanged.
                var idx = _projekt.IndexOf(value);
                _model.SetzeIndexAktuellePosition(idx);
                OnPropertyChanged(nameof(ItemAktuellePosition));
            }
        }

        #endregion

        #region Konstruktor

        public PositionViewModel(Model model)
        {
            _model = model;
            // Subscribed before the values are copied, so events raised by the Setze calls below
            // already reach the handler; Projekt is assigned first because the handler and
            // ItemAktuellePosition both read _projekt.
            _model.EigenschaftenGeändert += ModelEigenschaftenGeändert;

            // Properties setzen
            Projekt = _model.Projekt;
            Positionsnamen = _model.Positionsname;
            PositionsBemerkung = _model.PositionsBemerkung;
            PositionsAnzahl = _model.PositionsAnzahl;
            NeuePositionName = _model.NeuePositionName;
            PositionLöschen = _model.PositionLöschen;
            PositionKopieren = _model.PositionKopieren;
            ItemAktuellePosition = _model.KSTObject;
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Aktualisiert die Ansicht bei einem geänderten Ergebnis
        /// </summary>
        private void ModelEigenschaftenGeändert(object sender, System.EventArgs eventArgs)
        {
            AktualisiereModelEigenschaften();
        }

        /// <summary>
        /// Aktuallisiert Eigenschaften der Viewmodelklasse aufgrund von Berechnungen
        /// </summary>
        private void AktualisiereModelEigenschaften()
        {
            HatMehrerePositionen = PrüfeAufMehrerePositionen();            
        }
        /// <summary>
        /// Prüft, ob mehrere Positionen vorhanden sind
        /// </summary>
        /// <returns>Wenn größer als 1, true</returns>
        
        private bool PrüfeAufMehrerePositionen()
        {
            // True for two or more positions; one or none gives false.
            return _projekt.Count > 1;
        }
   

        /// <summary>
        /// Linear search on ItemPosName with ordinal, case-sensitive comparison; stops at the first
        /// match and returns false for an empty project.
        /// </summary>
        public bool IstVorhanden(string name)
        {
            bool status = false;

            foreach (KstMain neu in Projekt)
            {
                if (neu.ItemPosName == name)
                {
                    status = true;
                    break;
                }
                else
                    continue;
            }
            return status;
        }
        /// <summary>
        /// Keeps only the text before the first space and, while that name is taken, tries .1, .2
        /// and so on. Example: for "Pos 3" the base is "Pos"; if "Pos" and "Pos.1" exist, the
        /// result is "Pos.2".
        /// </summary>
        public string ErstelleNamenDerNeuenPosition(string neuePosition)
        {
            string neuname = neuePosition;
            string[] neuArray = neuname.Split(' ');
            neuname = neuArray[0];

            int i = 0;
            string na = neuname;
            while (IstVorhanden(neuname))
            {
                i++;
                // Built from the unchanged base na, so names run Pos.1, Pos.2 rather than Pos.1.2.
                neuname = $"{na}.{i}";
                continue;
            }
            return neuname;
        }

        #endregion

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(
            [CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this,
                    new PropertyChangedEventArgs(propertyName));
        }

        public void PositionGeändert()
        {
            // Only passes the notice on to the model; nothing is raised here.
            _model.SendeAktuellePositionGeändertEvent();
        }
        #endregion
    }
}
