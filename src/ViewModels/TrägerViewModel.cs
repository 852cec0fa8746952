/*
 * Mirrors a Models.Model's beam settings for a view. Each property caches one model value, writes
 * changes to the model through its matching Setze call, and raises PropertyChanged only when the
 * value differs from the cache. The constructor, and each EigenschaftenGeändert event from the
 * model, pull all values back through those same setters via AktualisiereModelEigenschaften. Four
 * read-only flags are derived from ListenTräeger and Trägerform, so the setters of those two
 * properties also announce the flags that depend on them.
 */
using System.Collections.Generic;

namespace IsokorbKST.ViewModels
{
    public class TrägerViewModel : ViewModelBasis
    {
        /// <summary>
        /// Every setter writes to this model, so it must be assigned before the first refresh in
        /// the constructor.
        /// </summary>
        private readonly Models.Model _model;

        /// <summary>
        /// The backing fields hold the last value received from or sent to the model, and each
        /// setter compares against them to decide whether anything changed.
        /// </summary>
        private List<string> _trägerFormListe;
        private string _trägerForm;
        private List<string> _trägerTypListe;
        private string _trägerTyp;
        private List<string> _trägerNameListe;
        private string _trägerName;
        private bool _listenTräeger;
        /// <summary>
        /// The dimension values have no range check, so any double, including a negative one, is
        /// stored and sent to the model.
        /// </summary>
        private double _hnTräger;
        private double _höheTräger;
        private double _breiteTräger;
        private double _flangeTräger;
        private double _stegTräger;
        private double _rTräger;
        private double _uTräger;
        
        /// <summary>
        /// Only the constructor sets this, after the model event subscription, using the model's
        /// EinheitenModel.
        /// </summary>
        public EinheitenViewModel EinheitenViewModel { get; private set; }


        #region Eigenschaftszugriffsmethoden
        /// <summary>
        /// A change here announces the three Relevant flags again, because each of them is false
        /// whenever this is true. U_Sichtbar is not announced because it does not depend on this
        /// value.
        /// </summary>
        public bool ListenTräeger
        {
            get
            {
                return _listenTräeger;
            }
            set
            {
                if (!value.Equals(_listenTräeger))
                {
                    _listenTräeger = value;

                    _model.SetzeIstListenTräger(value);
                    OnPropertyChanged(nameof(ListenTräeger));
                    OnPropertyChanged(nameof(RundB_Relevant));
                    OnPropertyChanged(nameof(TW_Relevant));
                    OnPropertyChanged(nameof(U_Relevant));
                }
            }
        }

        /// <summary>
        /// True only for a non-list beam whose form is not "TWS_D". A null form also gives true.
        /// </summary>
        public bool RundB_Relevant
        {
            get
            {
                bool relevant = (!_listenTräeger) && (_trägerForm != "TWS_D");
                return relevant;
            }
        }

        /// <summary>
        /// Example: ListenTräeger false with form "TWU_D" gives true, but the same form with
        /// ListenTräeger true gives false.
        /// </summary>
        public bool TW_Relevant
        {
            get
            {
                bool relevant = (!_listenTräeger) && (_trägerForm == "TW_D" || _trägerForm == "TWU_D");
                return relevant;
            }
        }

        /// <summary>
        /// Requires both a non-list beam and exactly the form "UPE_D".
        /// </summary>
        public bool U_Relevant
        {
            get
            {
                bool relevant = (!_listenTräeger) && (_trägerForm == "UPE_D");
                return relevant;
            }
        }

        /// <summary>
        /// Depends only on the form, so unlike the Relevant flags it can be true while
        /// ListenTräeger is true.
        /// </summary>
        public bool U_Sichtbar
        {
            get
            {
                bool sichtbar = (_trägerForm == "UPE_G");
                return sichtbar;
            }
        }
        public List<string> TrägerformListe
        {
            get
            {
                return _trägerFormListe;
            }

            set
            {
                // A null value is ignored and the old list is kept. List equality is reference
                // equality, so a new list with the same entries still counts as a change and is
                // sent to the model.
                if (value != null && !value.Equals(_trägerFormListe))
                {
                    _trägerFormListe = value;
                    
                    _model.SetzeTrägerFormListe(value);
                    OnPropertyChanged(nameof(TrägerformListe));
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
                // Null is ignored. The comparison is ordinal and case-sensitive, so "tw_d" would
                // not match the form strings the flags test.
                if (value != null && !value.Equals(_trägerForm))
                {
                    _trägerForm = value;

                    _model.SetzeTrägerForm(value);
                    OnPropertyChanged(nameof(Trägerform));
                    // The flags have no setters of their own, so they must be announced here or
                    // bound views would keep stale visibility after a form change.
                    OnPropertyChanged(nameof(RundB_Relevant));
                    OnPropertyChanged(nameof(TW_Relevant));
                    OnPropertyChanged(nameof(U_Relevant));
                    OnPropertyChanged(nameof(U_Sichtbar));
                }
            }
        }


        public List<string> TrägerTypListe
        {
            get
            {
                return _trägerTypListe;
            }

            set
            {
                if (value != null && !value.Equals(_trägerTypListe))
                {
                    _trägerTypListe = value;

                    _model.SetzeTrägerTypListe(value);
                    OnPropertyChanged(nameof(TrägerTypListe));
                }
            }
        }

        public string TrägerTyp
        {
            get
            {
                return _trägerTyp;
            }

            set
            {
                if (value != null && !value.Equals(_trägerTyp))
                {
                    _trägerTyp = value;

                    _model.SetzeTrägerTyp(value);
                    OnPropertyChanged(nameof(TrägerTyp));
                }
            }
        }

        public List<string> TrägerNameListe
        {
            get
            {
                return _trägerNameListe;
            }

            set
            {
                if (value != null && !value.Equals(_trägerNameListe))
                {
                    _trägerNameListe = value;

                    _model.SetzeTrägerNameListe(value);
                    OnPropertyChanged(nameof(TrägerNameListe));
                }
            }
        }

        public string TrägerName
        {
            get
            {
                return _trägerName;
            }

            set
            {
                if (value != null && !value.Equals(_trägerName))
                {
                    _trägerName = value;

                    _model.SetzeTrägerName(value);
                    OnPropertyChanged(nameof(TrägerName));
                }
            }
        }

        public double HnTräger
        {
            get
            {
                return _hnTräger;
            }

            set
            {
                // double.Equals treats two NaN values as equal, and 0.0 as equal to -0.0, so
                // neither replacement counts as a change.
                if (!value.Equals(_hnTräger))
                {
                    _hnTräger = value;

                    _model.SetzeHnTräger(value);
                    OnPropertyChanged(nameof(HnTräger));
                }
            }
        }

        public double HöheTräger
        {
            get
            {
                return _höheTräger;
            }

            set
            {
                if (!value.Equals(_höheTräger))
                {
                    _höheTräger = value;

                    _model.SetzeHöheTräger(value);
                    OnPropertyChanged(nameof(HöheTräger));
                }
            }
        }

        public double BreiteTräger
        {
            get
            {
                return _breiteTräger;
            }

            set
            {
                if (!value.Equals(_breiteTräger))
                {
                    _breiteTräger = value;

                    _model.SetzeBreiteTräger(value);
                    OnPropertyChanged(nameof(BreiteTräger));
                }
            }
        }

        public double FlangeTräger
        {
            get
            {
                return _flangeTräger;
            }

            set
            {
                if (!value.Equals(_flangeTräger))
                {
                    _flangeTräger = value;

                    _model.SetzeFlangeTräger(value);
                    OnPropertyChanged(nameof(FlangeTräger));
                }
            }
        }

        public double StegTräger
        {
            get
            {
                return _stegTräger;
            }

            set
            {
                if (!value.Equals(_stegTräger))
                {
                    _stegTräger = value;

                    _model.SetzeStegTräger(value);
                    OnPropertyChanged(nameof(StegTräger));
                }
            }
        }

        public double RTräger
        {
            get
            {
                return _rTräger;
            }

            set
            {
                if (!value.Equals(_rTräger))
                {
                    _rTräger = value;

                    _model.SetzeRTräger(value);
                    OnPropertyChanged(nameof(RTräger));
                }
            }
        }

        public double UTräger
        {
            get
            {
                return _uTräger;
            }

            set
            {
                if (!value.Equals(_uTräger))
                {
                    _uTräger = value;

                    _model.SetzeUTräger(value);
                    OnPropertyChanged(nameof(UTräger));
                }
            }
        }

        #endregion

        /// <summary>
        /// The ListenTräeger field is preset to true before the first refresh. If the model also
        /// reports true, that setter then neither writes to the model nor raises a notification.
        /// </summary>
        public TrägerViewModel (Models.Model model) : base()
        {
            // Setze Anfangseigenschaften
            _listenTräeger = true;  

            _model = model;
            // Must run after _model is assigned, because every setter it triggers calls into the
            // model.
            AktualisiereModelEigenschaften();

            // Melde für Aktualisierung von Model-Ereignissen an
            _model.EigenschaftenGeändert += ModelEigenschaftenGeändert;

            // Erstelle Model für Maßeinheiten
            EinheitenViewModel = new EinheitenViewModel(model.EinheitenModel);
        }

        
        /// <summary>
        /// Ignores the sender and arguments and reloads every property, even ones the model did not
        /// change. The setters filter out the unchanged values.
        /// </summary>
        private void ModelEigenschaftenGeändert(object sender, System.EventArgs eventArgs)
        {
            AktualisiereModelEigenschaften();
        }

        private void AktualisiereModelEigenschaften()
        {
            // Every assignment goes through a public setter. Any value that differs from the cache
            // is therefore also written back to the model through its Setze call and announced.
            // The form is loaded first, then the list flag, ahead of all other values.
            Trägerform = _model.Trägerform;
            ListenTräeger = _model.IstListenTraeger;
            TrägerformListe = _model.TrägerFormListe;
            TrägerTypListe = _model.TrägerTypListe;
            TrägerTyp = _model.TrägerTyp;
            TrägerNameListe = _model.TrägerNameListe;
            TrägerName = _model.TrägerName;
            HnTräger = _model.HnTräger;
            HöheTräger = _model.HöheTräger;
            BreiteTräger = _model.BreiteTräger;
            FlangeTräger = _model.FlangeTräger;
            StegTräger = _model.StegTräger;
            RTräger = _model.RTräger;
            // UTräger is loaded even when U_Relevant and U_Sichtbar are false, so showing or
            // hiding it is left to the view.
            UTräger = _model.UTräger;
        }
    }
}
