/*
 * Shows the recently opened project files as a stack of element controls. The element list is
 * owned here and handed by reference to a ZuletztGeöffneteDateien helper in Assoziiere, which
 * fills and updates it. Fülle copies the list into the panel, both after FügeHinzu and when the
 * control loads visibly.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace IsokorbKST.View.Steuerelemente
{
    /// <summary>
    /// Interaktionslogik für ProjektÖffnenZuletzt.xaml
    /// </summary>
    public partial class ProjektÖffnenZuletzt : UserControl
    {
        private ProjektÖffnen _projektÖffnen;
        /// <summary>
        /// Passed by ref in Assoziiere, so the helper could even replace the list; Fülle always
        /// reads the current field.
        /// </summary>
        private List<ProjektÖffnenZuletztElement> _dateiElemente;
        private readonly IsokorbKST.Projekt.ZuletztGeöffneteDateien _zuletztGeöffneteDateien;

        public ProjektÖffnenZuletzt()
        {
            InitializeComponent();
            _dateiElemente = new List<ProjektÖffnenZuletztElement>();
            _zuletztGeöffneteDateien = new IsokorbKST.Projekt.ZuletztGeöffneteDateien();
        }

        public void Assoziiere(ref ProjektÖffnen projektÖffnen)
        {
            _projektÖffnen = projektÖffnen;
            _zuletztGeöffneteDateien.Assoziiere(ref _projektÖffnen, ref _dateiElemente);
        }

        public void Fülle()
        {
            // Clearing first keeps repeated calls from duplicating entries. It also frees each
            // element from the panel before it is re-added, since a WPF element can have only one
            // parent.
            Panel.Children.Clear();
            foreach (ProjektÖffnenZuletztElement element in _dateiElemente)
            {
                Panel.Children.Add(element);
            }
        }

        public void FügeHinzu(string dateiPfadUndName)
        {
            _zuletztGeöffneteDateien.FügeHinzu(dateiPfadUndName);
            Fülle();
        }

        public string ZuletztVerwendeterSpeicherPfad()
        {
            return _zuletztGeöffneteDateien.ZuletztVerwendeterSpeicherPfad();
        }

        private void ProjektÖffnenZuletzt_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (IsVisible)
            {
                // The helper is initialised only if the control is visible when it loads;
                // otherwise the panel keeps whatever it showed before.
                _zuletztGeöffneteDateien.Initialisiere();
                Fülle();
            }
        }
    }
}
