/*
 * Mirrors the connection settings of a Model for data binding. Each bindable property keeps a copy
 * of a model value, and the setters for editable values push changes back through the model's
 * Setze methods before raising PropertyChanged. When the model raises EigenschaftenGeändert, every
 * property is reloaded from the model. The list of picture items is then rebuilt, and the selected
 * item is looked up again by its label. Every setter acts only when the new value differs from the
 * stored one, so reloading an unchanged value neither writes to the model nor notifies the view.
 */
using IsokorbKST.Models;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace IsokorbKST.ViewModels
{
    // das AnschlussViewModel greift auf das Model zu. Es teilt dem Model die Änderungen mit 
    // und es wird über Änderung im Model informiert
    public class AnschlussViewModel : INotifyPropertyChanged
    {
        public EinheitenViewModel EinheitenViewModel { get; private set; }

        #region Felder

        /// <summary>
        /// This is the source of every value here. Every setter except Trägerform and the four list
        /// properties forwards its value to it.
        /// </summary>
        private Model _model; 
        private string _anschlussTyp;
        
        private string _trägerForm;

        private List<string> _anordnungsListe;
        private string _anordnungModul;

        private List<int> _spaltenListe;
        private int _spalten;

        private List<string> _kstTypenListe;
        private string _kstTyp;

        private bool _mitAbgeschnittenemDämmkörper;

        private double _bo1AchsabstandAußen;
        private double _bi1AchsabstandInnen;
        private double _bi2AchsabstandInnen;
        private double _bi3AchsabstandInnen;
        private double _ba1Achsabstand;

        private bool _istManuell;

        /// <summary>
        /// This list is rebuilt on every reload, so its items are new objects each time.
        /// </summary>
        private List<AnordnungItem> _anordnungsItemsListe;

        #endregion

        public List<AnordnungItem> AnordnungsItemsListe
        {
            get
            {
                return _anordnungsItemsListe;
            }
            set
            {
                // List Equals compares references, so a new list always counts as a change, even
                // when its content is equal. Null is ignored, so the previous list stays.
                if ((value != null) && !value.Equals(_anordnungsItemsListe))
                {
                    _anordnungsItemsListe = value;
                    OnPropertyChanged();
                }
            }
        }

        AnordnungItem _anordnungModulItem;
        public AnordnungItem AnordnungModulItem
        {
            get
            {
                return _anordnungModulItem;
            }
            set
            {
                // AnordnungItem does not override Equals, so this compares object identity. An
                // item from a rebuilt list with the same label still passes and sends its label to
                // the model. A null lookup result is skipped, so the previous selection stays.
                if ((value != null) && !value.Equals(_anordnungModulItem))
                {
                    _anordnungModulItem = value;
                    _model.SetzeAnordnungModul(value.Bezeichnung);
                    OnPropertyChanged();
                }
            }
        }

        public string Trägerform
        {
            get
            {
                return _trägerForm;
            }
            set
            {
                // This setter neither writes to the model nor raises PropertyChanged. It only
                // caches the model value during a reload.
                if (value != null && !value.Equals(_trägerForm))
                {
                    _trägerForm = value;
                }
            }
        }

        public List<string> AnordnungsListe
        {
            get
            {
                return _anordnungsListe;
            }
            set
            {
                if ((value != null) && !value.Equals(_anordnungsListe))
                {
                    _anordnungsListe = value;
                    OnPropertyChanged();

                }
            }
        }
        public string AnordnungModul
        {
            get
            {
                return _anordnungModul;
            }
            set
            {
                if ((value != null) && !value.Equals(_anordnungModul))
                {
                    _anordnungModul = value;
                    _model.SetzeAnordnungModul(value);
                    OnPropertyChanged();
                }
            }
        }  
        
        public List<int> SpaltenListe
        {
            get
            {
                return _spaltenListe;
            }
            set
            {
                // The model handing back the same list object raises nothing, while a different
                // object with equal content still notifies.
                if (!value.Equals(_spaltenListe))
                {
                    _spaltenListe = value;
                    OnPropertyChanged();
                }
            }
        }
        public int Spalten
        {
            get
            {
                return _spalten;
            }
            set
            {
                if (!value.Equals(_spalten))
                {
                    _spalten = value;
                    // The model is updated before PropertyChanged fires, so handlers of the event
                    // already see the new model state.
                    _model.SetzeSpalten(value);
                    OnPropertyChanged();
                }
            }
        }

        public List<string> KstTypenListe
        {
            get
            {
                return _kstTypenListe;
            }
            set
            {
                if (!value.Equals(_kstTypenListe))
                {
                    _kstTypenListe = value;
                    OnPropertyChanged();
                }
            }
        }
        public string KstTyp
        {
            get
            {
                return _kstTyp;
            }
            set
            {
                if ((value != null) && !value.Equals(_kstTyp))
                {
                    _kstTyp = value;
                    _model.SetzeKstTyp(value);
                    OnPropertyChanged();
                }
            }
        }   
        
        public bool MitAbgeschnittenemDämmkörper
        {
            get
            {
                return _mitAbgeschnittenemDämmkörper;
            }
            set
            {
                if (!value.Equals(_mitAbgeschnittenemDämmkörper))
                {
                    _mitAbgeschnittenemDämmkörper = value;
                    _model.SetzeMitAbgeschnittenemDämmkörper(value);
                    OnPropertyChanged();
                      
                }
            }
        }

        public double Bo1AchsabstandAußen
        {
            get
            {
                return _bo1AchsabstandAußen;
            }
            set
            {
                // double.Equals treats two NaN values as equal, unlike ==, so assigning NaN again
                // does not notify or write to the model a second time.
                if (!value.Equals(_bo1AchsabstandAußen))
                {
                    _bo1AchsabstandAußen = value;
                    _model.SetzeBo1AchsabstandAußen(value);
                    OnPropertyChanged();
                }
            }
        }

        public double Bi1AchsabstandInnen
        {
            get
            {
                return _bi1AchsabstandInnen;
            }
            set
            {
                if (!value.Equals(_bi1AchsabstandInnen))
                {
                    _bi1AchsabstandInnen = value;
                    _model.SetzeBi1AchsabstandInnen(value);
                    OnPropertyChanged();
                }
            }
        }
        public double Bi2AchsabstandInnen
        {
            get
            {
                return _bi2AchsabstandInnen;
            }
            set
            {
                if (!value.Equals(_bi2AchsabstandInnen))
                {
                    _bi2AchsabstandInnen = value;
                    _model.SetzeBi2AchsabstandInnen(value);
                    OnPropertyChanged();
                }
            }
        }
        public double Bi3AchsabstandInnen
        {
            get
            {
                return _bi3AchsabstandInnen;
            }
            set
            {
                if (!value.Equals(_bi3AchsabstandInnen))
                {
                    _bi3AchsabstandInnen = value;
                    _model.SetzeBi3AchsabstandInnen(value);
                    OnPropertyChanged();
                }
            }
        }


        public double Ba1Achsabstand
        {
            get
            {
                return _ba1Achsabstand;
            }
            set
            {
                if (!value.Equals(_ba1Achsabstand))
                {
                    _ba1Achsabstand = value;
                    _model.SetzeBa1Achsabstand(value);
                    OnPropertyChanged();
                }
            }
        }

        public bool IstManuell
        {
            get
            {
                return _istManuell;
            }
            set
            {
                if (!value.Equals(_istManuell))
                {
                    _istManuell = value;
                    _model.SetzeIstAnschlussManuell(value);
                    OnPropertyChanged();
                }
            }
        }   
        
        public AnschlussViewModel(Model model)
        {
            _model = model;

            // The fields still hold their default values here. Any model value that differs from
            // those defaults passes the setter and is written back to the model through its Setze
            // method during this first load.
            AktualisiereModelEigenschaften();

            // From here on, every model change triggers a full reload of all properties.
            _model.EigenschaftenGeändert += ModelEigenschaftenGeändert;

            EinheitenViewModel = new EinheitenViewModel(_model.EinheitenModel);
        }

        private void ModelEigenschaftenGeändert(object sender, System.EventArgs eventArgs)
        {
            AktualisiereModelEigenschaften();
        }

        private void AktualisiereModelEigenschaften()
        {
            // Plain values are loaded before the item list. FindAnordnungsItemFromList needs
            // _anordnungModul and _anordnungsItemsListe to hold the current model state already.
            IstManuell = _model.IstAnschlussManuell;

            Trägerform = _model.Trägerform;

            AnordnungsListe = _model.AnordnungsListe;

            AnordnungModul = _model.AnordnungModul;

            SpaltenListe = _model.SpaltenListe;

            Spalten = _model.Spalten;

            KstTypenListe = _model.KstTypenListe;

            KstTyp = _model.KstTyp;

            MitAbgeschnittenemDämmkörper = _model.MitAbgeschnittenemDämmkörper;

            Bo1AchsabstandAußen = _model.Bo1AchsabstandAußen;

            Bi1AchsabstandInnen = _model.Bi1AchsabstandInnen;
            Bi2AchsabstandInnen = _model.Bi2AchsabstandInnen;
            Bi3AchsabstandInnen = _model.Bi3AchsabstandInnen;

            Ba1Achsabstand = _model.Ba1Achsabstand;

            // A new list is built on each reload, so PropertyChanged for it fires every time. The
            // matching item is a new object too, so the AnordnungModulItem setter sends the
            // current label to the model again.
            AnordnungsItemsListe = CreateAnordnungsItemsListe();
            AnordnungModulItem = FindAnordnungsItemFromList();
        }

        private List<AnordnungItem> CreateAnordnungsItemsListe()
        {
            var listItem = new List<AnordnungItem>();

            var profil = _model.Trägerform;
            // "U" maps to "UF_" and "I" to "IF_". Any other value, null included, gives an empty
            // prefix, so the picture path is just the label.
            if (profil == "U")
            {
                profil = "UF_";
            }
            else if (profil == "I")
            {
                profil = "IF_";
            }
            else
            {
                profil = "";
            }

            var index = 0;
            foreach (var item in _model.AnordnungsListe)
            {
                // The counter is incremented before use, so the first item has Index 1 and gets
                // the grey background. The second item gets white.
                index++;

                // Ein Item in der ListView. 
                var aItem = new AnordnungItem(item, profil, index);
                listItem.Add(aItem);
            }
            return listItem;
        }

        private AnordnungItem FindAnordnungsItemFromList()
        {
            // This is a linear scan by label in which the first match wins. It returns null when
            // no label matches, and the AnordnungModulItem setter ignores that.
            foreach (var aItem in _anordnungsItemsListe)
            {
                if (aItem.Bezeichnung == _anordnungModul)
                    return aItem;
            }
            return null;
        }


        #region implement INotify
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the name of the calling property, so each setter's bare
        /// OnPropertyChanged() call raises the event for itself.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion implement INotify
    }

    
}
