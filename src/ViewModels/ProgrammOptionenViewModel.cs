using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using Sollavex.Gemeinsam.WPF.Sprache;
using IsokorbKST.Annotations;
using IsokorbKST.Models;
using IsokorbKST.Models.Einheiten;
using IsokorbKST.Properties;

namespace IsokorbKST.ViewModels
{
    public class ProgrammOptionenViewModel : INotifyPropertyChanged
    {
        #region Events

        /// <summary>
        /// Event der beim Ändern der Sprache ausgelöst, wird und von außen von der View abonniert wird. 
        /// Da ein statischer Klassenansatz keine Events verwendet, muss es übergeben werden.
        /// </summary>
        public event EventHandler SpracheGeändert;

        /// <summary>
        /// Event der beim Ändern der Einheiten ausgelöst, wird und von außen von der View abonniert wird. 
        /// Da ein statischer Klassenansatz keine Events verwendet, muss es übergeben werden.
        /// </summary>
        public event EventHandler EinheitenGeändert;

        public event EventHandler WerkeinstellungenZurücksetzenButtonClick;
        public event EventHandler BenutzerProfilZurücksetzenButtonClick;
        public event EventHandler AktuellesProfilSpeichernButtonClick;

        #endregion

        #region Felder

        private readonly Model _model;
        private bool _automatischesSpeichern;
        /// <summary>
        /// The default applies until the setter is used; it is not read from the settings here.
        /// </summary>
        private BenutzerProfilSpeichernArt _benutzerProfilAutoSpeichernArt = BenutzerProfilSpeichernArt.BeimProgrammSchliessen_Automatisch;

        public enum BenutzerProfilSpeichernArt
        {
            /// <summary>Kein Automatisches Speichern</summary> 
            Kein_Automatisch_Speichern,
            /// <summary>Beim Programm Schliessen (Automatisch)</summary> 
            BeimProgrammSchliessen_Automatisch,
        }

        #endregion

        #region Eigenschaften

        public BenutzerProfilSpeichernArt BenutzerProfilAutoSpeichernArt { get => _benutzerProfilAutoSpeichernArt; set => _benutzerProfilAutoSpeichernArt = value; }

        public List<KulturInfo> LaenderSprachenListe
        {
            get { return _model.LaenderSprachenModel.KulturenListe; }
        }

        public bool AutomatischesSpeichern
        {
            get { return _automatischesSpeichern; }
            set
            {
                _automatischesSpeichern = value;
                _model.SetzeAutomatischesSpeichern(value);
                OnPropertyChanged(nameof(AutomatischesSpeichern));
            }
        }



        /// <summary>
        /// The index is the integer value of EinheitenModel.EinheitenSystem, so the order of the
        /// list in the view must match the enum order.
        /// </summary>
        public int EinheitenSystemIndex
        {
            get { return (int)_model.EinheitenModel.System; }
            set
            {
                // The cast does not check range; an index with no matching enum member is still
                // passed on as a system value.
                var system = (EinheitenModel.EinheitenSystem)value;

                // The event is raised only on an actual change, so loading the stored setting or
                // refreshing from the model does not start a unit conversion in the dependent
                // controls.
                if (_model.EinheitenModel.System != system)
                {
                    _model.SetzeEinheitenSystem(system);
                    SendeEinheitenGeändertEvent();
                    // Die anderen Properties aus den ViewModels der abhängigen Controls
                    // sind noch nicht aktualisiert! 
                    // Wird gelöst in EinheitenControlViewModel (Abonniert Event EinheitenGeändert())
                }

                // Werte Speichern - sonst würde die letzte Einstellung erst beim nächsten Programmstart geladen
                Properties.Settings.Default.EinheitenSystemIndex = (int)system;

                // Raised on every set, even when the system is unchanged, so the view always
                // reflects the stored value.
                OnPropertyChanged(nameof(EinheitenSystemIndex));
            }
        }

        #endregion

        #region Konstruktor

        public ProgrammOptionenViewModel(Model model)
        {
            _model = model;

            // Runs before the model subscription, so the changes made here do not trigger this
            // instance's own handler.
            SetzeEigenschaften();
            // The model value overrides the stored setting, which is then written back to the
            // settings through the setter.
            AktualisiereModelEigenschaften();

            _model.EigenschaftenGeändert += ModelEigenschaftenGeändert;
        }

        #endregion

        #region Methoden

        private void SetzeEigenschaften()
        {
            EinheitenSystemIndex = Settings.Default.EinheitenSystemIndex;
            
        }

        /// <summary>
        /// Aktualisiert die Ansicht bei einem geänderten Ergebnis
        /// </summary>
        private void ModelEigenschaftenGeändert(object sender, EventArgs eventArgs)
        {
            AktualisiereModelEigenschaften();
        }


        /// <summary>
        /// Aktuallisiert Eigenschaften des Projektoptionen ViewModels, die aus der 
        /// Model Klasse gelesen werden müssen
        /// </summary>
        private void AktualisiereModelEigenschaften()
        {
            AutomatischesSpeichern = _model.AutomatischesSpeichern;
            EinheitenSystemIndex = (int)_model.EinheitenModel.System;
        }


        /// <summary>
        /// Methode wird vom Code-behind des ProgrammOptionenFormular.xaml aufgerufen, 
        /// wenn die Einstellung der Ländersprache geändert wird.
        /// </summary>
        public void SprachEigenschaftGeändert()
        {
            // Recalculates first so the units model and the event listeners see results that are
            // already in the new language.
            _model.AktualisiereEigenschaftenUndErgebnis();
            _model.EinheitenModel.LanguageChanged();

            SendeSpracheGeändertEvent();
        }

        public void WerkeinstellungenZurücksetzenButtonClicked()
        {
            SendeWerkeinstellungenZurücksetzenButtonClickEvent();
        }
        public void BenutzerProfilZurücksetzenButtonClicked()
        {
            SendeBenutzerProfilZurücksetzenButtonClickEvent();
        }
        public void AktuellesProfilSpeichernButtonClicked()
        {
            SendeAktuellesProfilSpeichernButtonClickEvent();
        }
        #endregion

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this,
                new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region EventErzeugung

        /// <summary>
        /// Versendet das Event SpracheGeändert
        /// </summary>
        private void SendeSpracheGeändertEvent()
        {
            SpracheGeändert?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Versendet das Event EinheitenGeändert
        /// </summary>
        private void SendeEinheitenGeändertEvent()
        {
            EinheitenGeändert?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Versendet das Event WerkeinstellungenZurücksetzenButtonClick
        /// </summary>
        private void SendeWerkeinstellungenZurücksetzenButtonClickEvent()
        {
            WerkeinstellungenZurücksetzenButtonClick?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Versendet das Event Benutzerprofil Zurücksetzen
        /// </summary>
        private void SendeBenutzerProfilZurücksetzenButtonClickEvent()
        {
            BenutzerProfilZurücksetzenButtonClick?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Versendet das Event AktuellesProfilSpeichern
        /// </summary>
        private void SendeAktuellesProfilSpeichernButtonClickEvent()
        {
            AktuellesProfilSpeichernButtonClick?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
