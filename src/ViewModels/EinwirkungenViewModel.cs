/*
 * Mirrors the loads of two load cases (moments and shear and normal forces per axis), their names,
 * the seismic flag and hint values from the Model for binding. Each load, name and seismic setter
 * writes the new value back to the shared Model through its Setze method.
 * AktualisiereModelEigenschaften pulls every value from the Model whenever it raises
 * EigenschaftenGeändert. Setters skip equal values, so a refresh only writes back the fields that
 * actually differ. Empty load case names are filled with localized defaults, and the second one is
 * chosen by the seismic flag.
 */
using Sollavex.Gemeinsam.Allgemein;
using Sollavex.Gemeinsam.Basis;
using Sollavex.Gemeinsam.WPF;
using Sollavex.Gemeinsam.WPF.Sprache;
using IsokorbKST.Models;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace IsokorbKST.ViewModels
{
    public class EinwirkungenViewModel : ViewModelBasis
    {
        /// <summary>
        /// Set once in the constructor; every write-back setter and every refresh read from this
        /// same instance.
        /// </summary>
        private readonly Model _model;
        /// <summary>
        /// Local copies of the six load values per load case; the refresh sets them from the Model,
        /// and each setter pushes a change back to it.
        /// </summary>
        private double _momentYLastfall1;
        private double _querkraftZLastfall1;
        private double _normalkraftLastfall1;
        private double _momentZLastfall1;
        private double _querkraftYLastfall1;
        private double _momentXLastfall1;
        private double _momentYLastfall2;
        private double _querkraftZLastfall2;
        private double _normalkraftLastfall2;
        private double _momentZLastfall2;
        private double _querkraftYLastfall2;
        private double _momentXLastfall2;

        /// <summary>
        /// Hint flags and constructive moments are only copied from the Model; their setters notify
        /// the view but never write back.
        /// </summary>
        private bool _hinweisNurQuerkraft;
        private bool _hinweisNurQuerkraftLf2;
        private HauptfensterViewModel _hauptfensterViewModel;
        private double _konstruktMomentLf1;
        private double _konstruktMomentLf2;
        /// <summary>
        /// UseErdbeben comes from the project's country settings and never reaches the Model;
        /// Erdbeben is written to the Model by its setter.
        /// </summary>
        private bool _useErdbeben;
        private bool _erdbeben;
        private string _lastfall1Name;
        private string _lastfall2Name;

        /// <summary>
        /// Assigned once in the constructor after the first refresh, without a change notification,
        /// so it is still null while the initial values are copied.
        /// </summary>
        public EinheitenViewModel EinheitenViewModel { get; private set; }

        /// <summary>
        /// This is the main window's command instance, so invoking it here raises the main window's
        /// help event.
        /// </summary>
        public ICommand ZeigeHilfeKommando { get; }

        public bool HinweisNurQuerkraft
        {
            get { return _hinweisNurQuerkraft; }
            set
            {
                if (!value.Equals(_hinweisNurQuerkraft))
                {
                    _hinweisNurQuerkraft = value;
                    OnPropertyChanged(nameof(HinweisNurQuerkraft));
                }
            }
        }
        public bool HinweisNurQuerkraftLf2
        {
            get { return _hinweisNurQuerkraftLf2; }
            set
            {
                if (!value.Equals(_hinweisNurQuerkraftLf2))
                {
                    _hinweisNurQuerkraftLf2 = value;
                    OnPropertyChanged(nameof(HinweisNurQuerkraftLf2));
                }
            }
        }

        public double KonstruktMomentLf1
        {
            get { return _konstruktMomentLf1; }
            set
            {
                if (!value.Equals(_konstruktMomentLf1))
                {
                    _konstruktMomentLf1 = value;
                    OnPropertyChanged(nameof(KonstruktMomentLf1));
                }
            }
        }
        public double KonstruktMomentLf2
        {
            get { return _konstruktMomentLf2; }
            set
            {
                if (!value.Equals(_konstruktMomentLf2))
                {
                    _konstruktMomentLf2 = value;
                    OnPropertyChanged(nameof(KonstruktMomentLf2));
                }
            }
        }

        /// <summary>
        /// All load setters share one pattern: compare, store, write to the Model, then notify, so
        /// the Model holds the new value before any listener reacts to the notification.
        /// </summary>
        public double MomentYLastfall1
        {
            get { return _momentYLastfall1; }
            set
            {
                if (!value.Equals(_momentYLastfall1))
                {
                    _momentYLastfall1 = value;
                    _model.SetzeMomentYLastfall1(value);
                    OnPropertyChanged(nameof(MomentYLastfall1));
                }
            }
        }

        public double QuerkraftZLastfall1
        {
            get { return _querkraftZLastfall1; }
            set
            {
                if (!value.Equals(_querkraftZLastfall1))
                {
                    _querkraftZLastfall1 = value;
                    _model.SetzeQuerkraftZLastfall1(value);
                    OnPropertyChanged(nameof(QuerkraftZLastfall1));
                }
            }
        }

        public double NormalkraftLastfall1
        {
            get { return _normalkraftLastfall1; }
            set
            {
                if (!value.Equals(_normalkraftLastfall1))
                {
                    _normalkraftLastfall1 = value;
                    _model.SetzeNormalkraftLastfall1(value);
                    OnPropertyChanged(nameof(NormalkraftLastfall1));
                }
            }
        }

        public double MomentZLastfall1
        {
            get { return _momentZLastfall1; }
            set
            {
                if (!value.Equals(_momentZLastfall1))
                {
                    _momentZLastfall1 = value;
                    _model.SetzeMomentZLastfall1(value);
                    OnPropertyChanged(nameof(MomentZLastfall1));
                }
            }
        }

        public double QuerkraftYLastfall1
        {
            get { return _querkraftYLastfall1; }
            set
            {
                if (!value.Equals(_querkraftYLastfall1))
                {
                    _querkraftYLastfall1 = value;
                    _model.SetzeQuerkraftYLastfall1(value);
                    OnPropertyChanged(nameof(QuerkraftYLastfall1));
                }
            }
        }

        public double MomentXLastfall1
        {
            get { return _momentXLastfall1; }
            set
            {
                if (!value.Equals(_momentXLastfall1))
                {
                    _momentXLastfall1 = value;
                    _model.SetzeMomentXLastfall1(value);
                    OnPropertyChanged(nameof(MomentXLastfall1));
                }
            }
        }

        public double MomentYLastfall2
        {
            get { return _momentYLastfall2; }
            set
            {
                if (!value.Equals(_momentYLastfall2))
                {
                    _momentYLastfall2 = value;
                    _model.SetzeMomentYLastfall2(value);
                    OnPropertyChanged(nameof(MomentYLastfall2));
                }
            }
        }

        public double QuerkraftZLastfall2
        {
            get { return _querkraftZLastfall2; }
            set
            {
                if (!value.Equals(_querkraftZLastfall2))
                {
                    _querkraftZLastfall2 = value;
                    _model.SetzeQuerkraftZLastfall2(value);
                    OnPropertyChanged(nameof(QuerkraftZLastfall2));
                }
            }
        }

        public double NormalkraftLastfall2
        {
            get { return _normalkraftLastfall2; }
            set
            {
                if (!value.Equals(_normalkraftLastfall2))
                {
                    _normalkraftLastfall2 = value;
                    _model.SetzeNormalkraftLastfall2(value);
                    OnPropertyChanged(nameof(NormalkraftLastfall2));
                }
            }
        }

        public double MomentZLastfall2
        {
            get { return _momentZLastfall2; }
            set
            {
                if (!value.Equals(_momentZLastfall2))
                {
                    _momentZLastfall2 = value;
                    _model.SetzeMomentZLastfall2(value);
                    OnPropertyChanged(nameof(MomentZLastfall2));
                }
            }
        }

        public double QuerkraftYLastfall2
        {
            get { return _querkraftYLastfall2; }
            set
            {
                if (!value.Equals(_querkraftYLastfall2))
                {
                    _querkraftYLastfall2 = value;
                    _model.SetzeQuerkraftYLastfall2(value);
                    OnPropertyChanged(nameof(QuerkraftYLastfall2));
                }
            }
        }

        public double MomentXLastfall2
        {
            get { return _momentXLastfall2; }
            set
            {
                if (!value.Equals(_momentXLastfall2))
                {
                    _momentXLastfall2 = value;
                    _model.SetzeMomentXLastfall2(value);
                    OnPropertyChanged(nameof(MomentXLastfall2));
                }
            }
        }

        /// <summary>
        /// Unlike the other setters, this one has no equality check, so every assignment, including
        /// each refresh, raises a change notification even when the value is unchanged.
        /// </summary>
        public bool UseErdbeben
        {
            get { return _useErdbeben; }
            set
            {
                _useErdbeben = value;
                OnPropertyChanged(nameof(UseErdbeben));
            }

        }

        public bool Erdbeben
        {
            get => _erdbeben;
            set
            {
                if (!value.Equals(_erdbeben))
                {
                    _erdbeben = value;
                    _model.SetzeErdbeben(value);
                    OnPropertyChanged(nameof(Erdbeben));
                    // This runs after the Model is updated, so switching to seismic while the
                    // second name is empty gives it the seismic default; a name already set stays
                    // as it is.
                    SetDefaultLastfall2Name(value);
                }
            }
        }

       

        public string Lastfall1Name
        {
            get => _lastfall1Name;
            set
            {
                // Writing the name to the Model here also stores any default applied by
                // SetDefaultLastfall1Name, because that method assigns through this setter.
                if (!value.Equals(_lastfall1Name))
                {
                    _lastfall1Name = value;
                    _model.SetzeLastfall1Name(value);
                    OnPropertyChanged(nameof(Lastfall1Name));
                }
            }
        }

       

        public string Lastfall2Name
        {
            get => _lastfall2Name;
            set
            {
                if (!value.Equals(_lastfall2Name))
                {
                    _lastfall2Name = value;
                    _model.SetzeLastfall2Name(value);
                    OnPropertyChanged(nameof(Lastfall2Name));
                }
            }
        }

        public EinwirkungenViewModel(Model model, HauptfensterViewModel hauptfensterViewModel)
        {
            _model = model;
            _hauptfensterViewModel = hauptfensterViewModel;
            // Copies the Model's state before subscribing, so the first load does not depend on
            // the Model raising its event.
            AktualisiereModelEigenschaften();
            _model.EigenschaftenGeändert += ModelEigenschaftenGeändert;
            EinheitenViewModel = new EinheitenViewModel(_model.EinheitenModel);
            // hauptfensterViewModel must not be null, because it is dereferenced here.
            ZeigeHilfeKommando = _hauptfensterViewModel.ZeigeHilfeKommando;
        }

        /// <summary>
        /// Any change the Model reports triggers a full refresh of every mirrored value.
        /// </summary>
        private void ModelEigenschaftenGeändert(object sender, EventArgs eventArgs)
        {
           
            AktualisiereModelEigenschaften();
        }

        /// <summary>
        /// Pulls every mirrored value from the Model through the public setters, so bindings are
        /// notified, and load and name values that differ are written back to the Model as a side
        /// effect. Names are read before the seismic flag and the defaults, so a name already
        /// stored in the Model is never overwritten by a default.
        /// </summary>
        private void AktualisiereModelEigenschaften()
        {
           
            HinweisNurQuerkraft = _model.HinweisNurQuerkraft;
            HinweisNurQuerkraftLf2 = _model.HinweisNurQuerkraftLf2;

            KonstruktMomentLf1 = _model.KonstruktMomentLf1;
            KonstruktMomentLf2 = _model.KonstruktMomentLf2;


            //Lf1 Werte
            MomentYLastfall1 = _model.MomentYLastfall1;
            QuerkraftZLastfall1 = _model.QuerkraftZLastfall1;
            NormalkraftLastfall1 = _model.NormalkraftLastfall1;
            MomentZLastfall1 = _model.MomentZLastfall1;
            QuerkraftYLastfall1 = _model.QuerkraftYLastfall1;
            MomentXLastfall1 = _model.MomentXLastfall1;

            //Lf2 Werte
            MomentYLastfall2 = _model.MomentYLastfall2;
            QuerkraftZLastfall2 = _model.QuerkraftZLastfall2;
            NormalkraftLastfall2 = _model.NormalkraftLastfall2;
            MomentZLastfall2 = _model.MomentZLastfall2;
            QuerkraftYLastfall2 = _model.QuerkraftYLastfall2;
            MomentXLastfall2 = _model.MomentXLastfall2;

            Lastfall1Name = _model.ItemLoadLf1Name;
            Lastfall2Name = _model.ItemLoadLf2Name;

            // If Erdbeben changes here, its setter already applies the second default; the
            // explicit call below covers the case where the flag is unchanged but the name is
            // empty.
            Erdbeben = _model.Erdbeben;
            SetDefaultLastfall2Name(Erdbeben);
            SetDefaultLastfall1Name();
            // Without a loaded object, the seismic option is turned off rather than read from a
            // project.
            if (_model.KSTObject != null)
            {
                UseErdbeben = _model.KSTObject.KstProjekt.LandesEinstellungen.Erdbeben;
            } else
            {
                UseErdbeben = false;
            }
            
        }

        /// <summary>
        /// Only an empty string triggers the default; a null name is left as it is.
        /// </summary>
        public void SetDefaultLastfall1Name()
        {
            if (Lastfall1Name == "")
            {
                Lastfall1Name = Lokalisation.GebeLaenderspezifischenText("Einwirkungen_Lastfall");
            }
        }
        /// <summary>
        /// The flag only selects the default text; once the second name is non-empty, toggling the
        /// flag no longer changes it.
        /// </summary>
        public void SetDefaultLastfall2Name(bool erdbeben)
        {
            if (Lastfall2Name == "")
            {
                String text = "";
                // For example, an empty name with erdbeben true gets the localized seismic text;
                // with false it gets the same general text used for the first load case.
                if (erdbeben)
                {
                    text = Lokalisation.GebeLaenderspezifischenText("Einwirkungen_Lastfall_Erdbeben");
                }
                else
                {
                    text = Lokalisation.GebeLaenderspezifischenText("Einwirkungen_Lastfall");
                }
                Lastfall2Name = text;
            }
        }


    }
}
