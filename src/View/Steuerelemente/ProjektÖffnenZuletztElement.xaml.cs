/*
 * Handles clicks on one entry of the list of recently opened projects. Each entry is a DockPanel
 * whose Uid holds the file path, possibly after a first line that is dropped. An existing file is
 * opened through ProjektÖffnen; a missing one can be removed from ZuletztGeöffneteDateien after a
 * Yes/No/Cancel prompt. Assoziiere must be called before any click, since both helpers start out
 * null.
 */
using Sollavex.Gemeinsam.Allgemein;
using Sollavex.Gemeinsam.WPF.Sprache;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IsokorbKST.Projekt;

namespace IsokorbKST.View.Steuerelemente
{
    /// <summary>
    /// Interaktionslogik für ProjektÖffnenZuletztElement.xaml
    /// </summary>
    internal partial class ProjektÖffnenZuletztElement
    {
        private ProjektÖffnen _projektÖffnen;
        private ZuletztGeöffneteDateien _zuletztGeöffneteDateien;

        public ProjektÖffnenZuletztElement()
        {
            InitializeComponent();
        }

        public void Assoziiere(ref ProjektÖffnen projektÖffnen, ref ZuletztGeöffneteDateien zuletztGeöffneteDateien)
        {
            _projektÖffnen = projektÖffnen;
            _zuletztGeöffneteDateien = zuletztGeöffneteDateien;
        }

        private void UIElement_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            bool löscheDatei = false;
            if (sender is DockPanel senderDockPanel && !string.IsNullOrEmpty(senderDockPanel.Uid))
            {
                string dateipfad = senderDockPanel.Uid;
                if (!string.IsNullOrEmpty(dateipfad) && dateipfad.Contains("\n"))
                {
                    // Removes everything up to and including the first line break; for example,
                    // "Titel\nPfad" becomes "Pfad".
                    dateipfad = dateipfad.Remove(0, dateipfad.IndexOf('\n') + 1);
                }
                if (Sollavex.Gemeinsam.Allgemein.Datei.IstDateiVorhanden(dateipfad))
                    _projektÖffnen.ÖffneDatei(dateipfad);
                else
                {
                    MessageBoxResult messageBoxResult = MessageBox.Show(Lokalisation.GebeLaenderspezifischenText("Fragen.Löschen.20170416092755805") + " " + dateipfad, Lokalisation.GebeLaenderspezifischenText("Fragen.Löschen"), MessageBoxButton.YesNoCancel, MessageBoxImage.Error);
                    // Only Yes removes the entry; No and Cancel leave the list unchanged.
                    if (messageBoxResult == MessageBoxResult.Yes)
                    {
                        // The list is taken, changed and assigned back through the property.
                        // ArrayList.Remove drops only the first equal entry and does nothing if
                        // there is none.
                        System.Collections.ArrayList newList = _zuletztGeöffneteDateien.DateienZuletztGeöffnet;
                        newList.Remove(dateipfad);
                        _zuletztGeöffneteDateien.DateienZuletztGeöffnet = newList;
                        löscheDatei = true;
                    }
                }
            }
            // The displayed list is rebuilt only when an entry was actually removed.
            if (löscheDatei)
                _zuletztGeöffneteDateien.AktualisiereDateiliste();
        }

        private void UIElement_OnMouseEnter(object sender, MouseEventArgs e)
        {
            // The hover highlight is set on this element as a whole, not on the DockPanel that
            // raised the event.
            Background = SystemColors.ControlLightBrush;
        }

        private void UIElement_OnMouseLeave(object sender, MouseEventArgs e)
        {
            Background = SystemColors.WindowBrush;
        }
    }
}
