using Sollavex.Gemeinsam.WPF.Sprache;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace IsokorbKST.Models.Einheiten
{
    /// <summary>
    /// Klasse zur Darstellung der Einheit im ComboBoxToolButton des DokumentBearbeitungsfensters
    /// </summary>
    public class EinheitenModel
    {
        /// <summary>
        /// Grösse der Einheiten
        /// </summary>
        public enum EinheitGroesse
        {
            KEINE = -1,
            KeineMitBindestrich,
            Laenge,
            Kraft,
            Moment,
            Dehnfeder
        };

        public enum EinheitenSystem { metrisch, imperial };
        public List<Einheit> Liste;
        public EinheitenSystem System;

        public EinheitenModel()
        {
            Liste = new List<Einheit>();
            // The list is indexed by EinheitGroesse: dimensionless, length, force, moment, spring.
            Einheit e = new Einheit("-", "-");
            Liste.Add(e);
            e = new Einheit("unitMillimeter", "unitInch");
            Liste.Add(e);
            e = new Einheit("unitKilonewton", "unitKips");
            Liste.Add(e);
            e = new Einheit("unitKilonewtonmeter", "unitKipsFeet");
            Liste.Add(e);
            e = new Einheit("unitKilonewtonProMillimeter", "unitKipsProInch");
            Liste.Add(e);

            // Only the model starts as metric; each unit starts at index 0 through its default
            // field value.
            System = EinheitenSystem.metrisch;
        }

        public void ChangeUnitSystem(EinheitenSystem system)
        {
            foreach (Einheit item in Liste)
            {
                // Each unit raises its own Content change, so every bound entry refreshes, not
                // just the selected one.
                item.EinheitenSystem = system;
            }
            System = system;
        }

        public void LanguageChanged()
        {
            foreach (Einheit item in Liste)
            {
                item.LanguageChanged();
            }
        }
    }

    public class Einheit : INotifyPropertyChanged
    {
        public string[] unitKey;

        private EinheitenModel.EinheitenSystem _system;
        public EinheitenModel.EinheitenSystem EinheitenSystem
        {
            get
            {
                return _system;
            }
            set
            {
                _system = value;
                // Only Content is announced, since the displayed name is what the binding shows;
                // EinheitenSystem itself raises no notification under its own name.
                OnPropertyChanged("Content");
            }
        }

        public string Content
        {
            // The enum value doubles as the array index: metrisch (0) picks the metric key,
            // imperial (1) the imperial key, so the order of EinheitenSystem must match the order
            // of unitKey.
            get { return Lokalisation.GebeLaenderspezifischenText(unitKey[(int)_system]); }
        }

        public Einheit(string uMetrischKey, string uImperialKey)
        {
            // Always two entries, metric key at index 0 and imperial key at index 1, matching the
            // casts in Content and CulturContent.
            unitKey = new string[2];
            unitKey[0] = uMetrischKey;
            unitKey[1] = uImperialKey;
        }

        /// <summary>
        /// Die Sprache ist ja schon gewechselt, wir wollen jetzt noch den aufrufer benachrichtigen, dass sich der Text geändert hat, damit
        /// das Binding die Oberfläche updaten kann und die neue Sprache auch sichtbar wird
        /// </summary>
        public void LanguageChanged()
        {
            OnPropertyChanged("Content");
        }
         
        public String CulturContent(System.Globalization.CultureInfo culture)
        {
            // A null culture falls back to the current interface language.
            if (culture != null)
            {
                return Lokalisation.ÜbersetzeTextInGegebeneKultur(unitKey[(int)_system], culture);
            }
            else
            {
                return Lokalisation.GebeLaenderspezifischenText(unitKey[(int)_system]);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Bei Wertänderungen wird der Wertzuweisung entsprechende Eigenschafttengebiet benachrichtigt.
        /// </summary>
        /// <param name="propName"></param>
        private void OnPropertyChanged( string propName)
        {
            try
            {
                // With no subscriber the event is null and the call throws; the empty catch
                // swallows that, and it also swallows any exception thrown by a subscriber.
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
            catch (Exception )
            { }
        }
    }
}
