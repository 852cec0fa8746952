/*
 * Starts a fresh project from a ribbon command by first offering to save the current one. Unless
 * the user cancels, it releases the old file lock, resets the view model and clears the stored
 * file name. It then sets the placeholder document title and redraws the CAD view. Assoziiere must
 * run before the command, because the handler uses the main window and project passed there.
 * Whatever the answer, the project properties backstage tab is selected afterwards.
 */
using System.Windows;
using System.Windows.Controls;

using ActiproSoftware.Windows.Controls.Ribbon.Controls;

using Sollavex.Gemeinsam.Allgemein;
using Sollavex.Gemeinsam.Logbuch;
using Sollavex.Gemeinsam.WPF.Klassen.Steuerelemente;
using Sollavex.Gemeinsam.Basis;
using Sollavex.CAD.EngineDWG.WPF.Klassen;
using IsokorbKST.ViewModels;
using Sollavex.Gemeinsam.WPF.Dialoge;
using Sollavex.Gemeinsam.WPF.Sprache;
using IsokorbKST.Projekt;
using IsokorbKST.View.Andockfenster;
using DialogResult = System.Windows.Forms.DialogResult;

namespace IsokorbKST.View.Steuerelemente
{
    /// <summary>
    /// Interaktionslogik für ProjektNeu.xaml
    /// </summary>
    public partial class ProjektNeu : UserControl
    {
        private Hauptfenster _hauptfenster;
        private Projekt _projekt;

        public ProjektNeu()
        {
            InitializeComponent();
        }

        public void Assoziiere(ref Hauptfenster hauptfenster, ref Projekt projekt)
        {
            _hauptfenster = hauptfenster;
            _projekt = projekt;
        }

        internal void OnProjektNeuButtonClick(object sender, ExecuteRoutedEventArgs e)
        {
            ProjektViewModel viewModel = (ProjektViewModel)DataContext;
            // Read before Speichere runs, so the state from before any saving decides whether Blob
            // is called.
            bool projektHatSichGeändert = viewModel.ProjektWurdeGeaendert;
            DialogResult dialogResult = _projekt.Speichere(true);
            if (dialogResult != DialogResult.Cancel)
            {
                if (projektHatSichGeändert)
                {
                    // Blob is told whether the user answered Yes to saving, along with a label
                    // naming this action.
                    _projekt.Blob(dialogResult == DialogResult.Yes, "ProjektNeu");
                }
                _projekt.EntsperreDatei();
                viewModel?.ErzeugeNeuesProjekt();
                // With no real save name and an empty DateiName, the new project counts as unnamed
                // until it is saved.
                _projekt.echterSpeicherNameVergeben = false;
                Einstellungen.DateiName = "";
                _hauptfenster.DocumentName = Sollavex.Gemeinsam.WPF.Sprache.Lokalisation.GebeLaenderspezifischenText("Unbekannt");
                viewModel.CadViewModel.ZeichneNeu();
            }
            ((TabItem)_projekt.ProjektEigenschaftenBackstageTab).IsSelected = true;
            if (dialogResult != DialogResult.Cancel)
            {
                _hauptfenster.PositionListe.PositionSteuerelement.SelektiereErstePosition();
                // Cleared last, after the first position is selected, so the fresh project starts
                // as unmodified.
                viewModel.ProjektWurdeGeaendert = false;
            }
        }
    }
}
