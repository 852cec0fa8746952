/*
 * Mirrors the end plate's dimensions, material and manual flag between the view and a shared
 * Model. Each setter returns early when the value equals the current field; otherwise it stores
 * the value, forwards it to the model's matching Setze method and raises PropertyChanged.
 * AktualisiereModelEigenschaften pulls all values from the model, in the constructor and again on
 * every EigenschaftenGeändert event, and the equality checks keep unchanged values from being
 * written back or notified. A separate EinheitenViewModel is built over the model's units model.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using IsokorbKST.Models;

namespace IsokorbKST.ViewModels
{
    
    public class StirnplatteViewModel : INotifyPropertyChanged
    {
        #region Felder

        private readonly Model _model;
        /// <summary>
        /// Created last in the constructor, so it is still null during the first refresh.
        /// </summary>
        public EinheitenViewModel EinheitenViewModel { get; private set; }

        private double _höheStirnplatte;
        private double _breiteStirnplatte;
        private double _dickeStirnplatte;
        private double _htStirnplatte;
        private double _hbStirnplatte;
        private List<string> _materialListe;
        private string _material;
        private bool _istManuell;

        #endregion

        #region Eigenschaften
        public double HöheStirnplatte
        {
            get { return _höheStirnplatte; }
            set
            {
                // The field is assigned before the model call, so if the model raises a refresh
                // from SetzeHöheStirnplatte, the value read back is equal and stops here instead
                // of looping. double.Equals is exact: 0.1 + 0.2 differs from 0.3 and counts as a
                // change, while NaN equals NaN.
                if (value.Equals(_höheStirnplatte)) return;
                _höheStirnplatte = value;
                _model.SetzeHöheStirnplatte(value);                
                OnPropertyChanged(nameof(HöheStirnplatte));
            }
        }

        public double BreiteStirnplatte
        {
            get { return _breiteStirnplatte; }
            set
            {
                if (value.Equals(_breiteStirnplatte)) return;
                _breiteStirnplatte = value;
                _model.SetzeBreiteStirnplatte(value);
                OnPropertyChanged(nameof(BreiteStirnplatte));
            }
        }

        public double DickeStirnplatte
        {
            get { return _dickeStirnplatte; }
            set
            {
                if (value.Equals(_dickeStirnplatte)) return;
                _dickeStirnplatte = value;
                _model.SetzeDickeStirnplatte(value);                
                OnPropertyChanged(nameof(DickeStirnplatte));
            }
        }

        public double HtStirnplatte
        {
            get { return _htStirnplatte; }
            set
            {
                if (value.Equals(_htStirnplatte)) return;
                _htStirnplatte = value;
                _model.SetzeHtStirnplatte(value);
                OnPropertyChanged(nameof(HtStirnplatte));
            }
        }

        public double HbStirnplatte
        {
            get { return _hbStirnplatte; }
            set
            {
                if (value.Equals(_hbStirnplatte)) return;
                _hbStirnplatte = value;
                _model.SetzeHbStirnplatte(value);                
                OnPropertyChanged(nameof(HbStirnplatte));
            }
        }

        /// <summary>
        /// Liste der verfügbaren Materialien, wird an das Model übergeben
        /// </summary>
        public List<string> MaterialListe
        {
            get { return _materialListe; }
            set
            {
               // List.Equals compares references, so a new list with the same entries counts as
               // changed and is forwarded; null leaves the current list in place.
               if (value == null || value.Equals(_materialListe)) return;
                _materialListe = value;
                _model.SetzeMaterialListe(value);
                OnPropertyChanged(nameof(MaterialListe));
            }
        }

        public string Material
        {
            get { return _material; }
            set
            {
                // Compared by value and case-sensitively; null never clears the selection.
                if (value == null || value.Equals(_material)) return;

                _material = value;
                _model.SetzeMaterial(value);
                OnPropertyChanged(nameof(Material));
            }
        }
        public bool IstManuell
        {
            get { return _istManuell; }
            set
            {
                if (value.Equals(_istManuell)) return;

                _istManuell = value;
                _model.SetzeIstAnschlussManuell(value);
                OnPropertyChanged(nameof(IstManuell));
            }
        }

        #endregion
        #region Konstruktor

        public StirnplatteViewModel(Model model)
        {
            _model = model;
            // Runs before the event is subscribed, while the fields still hold defaults, so a
            // model value of 0, false or null skips the setter body and is neither forwarded nor
            // notified.
            AktualisiereModelEigenschaften();
            _model.EigenschaftenGeändert += ModelEigenschaftenGeändert;

            EinheitenViewModel = new EinheitenViewModel(_model.EinheitenModel);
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
            IstManuell = _model.IstAnschlussManuell;
            HöheStirnplatte = _model.HöheStirnplatte;
            BreiteStirnplatte = _model.BreiteStirnplatte;
            DickeStirnplatte = _model.DickeStirnplatte;
            HtStirnplatte = _model.HtStirnplatte;
            HbStirnplatte = _model.HbStirnplatte;
            // Set before Material so a view bound to both receives the new list before the
            // selected entry changes.
            MaterialListe = _model.MaterialListe;
            Material = _model.Material;
        }
        #endregion

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(
            [CallerMemberName] string propertyName = null)
        {
            // Reached only from the setters after their equality check, each passing its name
            // explicitly via nameof.
            PropertyChanged?.Invoke(this,
                    new PropertyChangedEventArgs(propertyName));
        }

        #endregion


    }
}
