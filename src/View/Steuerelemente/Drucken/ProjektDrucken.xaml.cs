/*
 * Print page: it lists the installed printers, picks a print language and builds a report preview
 * in the embedded Vorschau control, then prints it and records the print on the project.
 * Assoziiere has to run before the control is loaded, because the Loaded handler and the print
 * path use the window, project and view model it stores. On load, the position-scope combo is
 * fitted to the grid's item and selection counts, the printer list is filled and the report is
 * built. Any later change to language, scope, document kind, frame or footer rebuilds the report
 * through InitialisiereReport, which switches the thread culture to the chosen language while
 * building.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using Sollavex.Gemeinsam.WPF.Bilder;
using System.Windows.Controls.Primitives;
using Sollavex.Gemeinsam.Sprache;
using Sollavex.Gemeinsam.WPF.Sprache;
using Sollavex.Gemeinsam.WPF.Steuerelemente;
using IsokorbKST.Properties;
using IsokorbKST.ViewModels;
using Ixlavio.Calculation.Isokorb.KST.Allgemein;
using Ixlavio.Calculation.Isokorb.KST.Main;
using ExecuteRoutedEventArgs = ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs;

namespace IsokorbKST.View.Steuerelemente.Drucken
{
    /// <summary>
    /// Interaction logic for ProjektDrucken.xaml
    /// </summary>
    public partial class ProjektDrucken : UserControl
    {
        #region private Attribute

        /// <summary>
        /// Main window and project passed in by Assoziiere; the Loaded handler and the report
        /// builders reach the position grid through _hauptfenster, so they fail until Assoziiere
        /// has run.
        /// </summary>
        private Hauptfenster _hauptfenster;
        private Projekt _projekt;
        private ProjektViewModel _projektViewModel;
        private ProgrammOptionenViewModel _programmOptViewModel;

        /// <summary>
        /// Der "Drucker", der in diesem Steuerelement benutzt wird.
        /// </summary>
        private PrintDocument _druckDokument;
        
        /// <summary>
        /// Set while the print language is chosen from code, so that the language combo's
        /// SelectionChanged does not start a second report build inside InitialisiereReport.
        /// </summary>
        private bool _interneAenderung = false;

        #endregion

        public ProjektDrucken()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The DataContext must already be a ProjektViewModel, or the cast throws; the same view
        /// model also becomes the preview's DataContext, so both show one project.
        /// </summary>
        public void Assoziiere(
            ref Hauptfenster hauptfenster, ref Projekt projekt)
        {
            _hauptfenster = hauptfenster;
            _projekt = projekt;

            _projektViewModel =
                (ProjektViewModel)this.DataContext;
            Vorschau.DataContext = _projektViewModel;

            // A local copy is needed because this cannot be passed by ref in a class.
            ProjektDrucken view = this;
            var programmOptViewModel =
                (ProgrammOptionenViewModel)
                _hauptfenster.Projekt.ProgrammOptionenBackstageTab.DataContext;
            // Each call adds both handlers again, so repeated calls make one language or location
            // change reselect the print language several times.
            programmOptViewModel.SpracheGeändert += SpracheGeändert;
            _projektViewModel.ProjektOrtGeändert += ProjektOrtGeändert;

            Vorschau.Assoziiere(ref hauptfenster, ref view);
        }

        /// <summary>
        /// Eine andere Sprache ist in Kraft getreten.
        /// </summary>
        private void SpracheGeändert(object sender, EventArgs eventArgs)
        {
            SetzeNormAbhängigeDruckSprache();
        }

        private void ProjektOrtGeändert(object sender, EventArgs eventArgs)
        {
            SetzeNormAbhängigeDruckSprache();
        }

        /// <summary>
        /// Die Komponente "hoert" zu (guckt rum, welchen Drucker es noch gibt.
        /// </summary>
        public void Fülle()
        {
            // A hidden control keeps its previous printer list.
            if (!IsVisible)
                return;
            #region Drucker abgreifen

            // Clearing first keeps the list free of duplicates when the page is loaded again.
            druckerAuswahl.Items.Clear();
            PrinterSettings.StringCollection installedPrinters =
                PrinterSettings.InstalledPrinters;
            foreach (string printerName in installedPrinters)
            {
                druckerAuswahl.Items.Add(printerName);
            }

            // A new PrintDocument is set to the default printer, so its name preselects that
            // printer in the combo.
            _druckDokument = new PrintDocument();
            druckerAuswahl.Text = _druckDokument.PrinterSettings.PrinterName;
            #endregion
        }

        private void SetzeNormAbhängigeDruckSprache()
        {
            // The saved program language abbreviation decides the print language.
            string currentLanguage = Settings.Default.Sprachkürzel;
            FindeSpracheInDruckspracheCombo(currentLanguage);
        }

        /// <summary>
        /// Gibt das Kultur-Land-Kürzel zur Planungsnorm zurück
        /// </summary>
        public string GetSpracheNormLandKulturKürzel(string kultur, string norm)
        {
            // Maps a norm to a culture-country code through parallel arrays sharing one index; for
            // example norm SIA gives index 0, land CH and kulturK DE, so the result is DE-CH.
            string[] normHandbücher =
            new [] { "SIA", "DIN", "EN" };
            string[] kultureHandbücherdeutsch =
                new [] { "CH", "", "" };
            string[] kultureHandbücherenglisch =
                new [] { "DE", "", "" };

            // A norm not in the list makes IndexOf return -1, and the array access then throws
            // IndexOutOfRangeException.
            string land = kultureHandbücherdeutsch[Array.IndexOf(normHandbücher, norm)];
            string kulturK = kultureHandbücherenglisch[Array.IndexOf(normHandbücher, norm)];

            if (land == "DE")
            {
                if (kultur.Contains("CH"))
                {
                    kulturK = "CH"; //Schweizer Deutsch hat Vorrang.
                }
            }

            return kulturK + "-" + land;
        }

        private void FindeSpracheInDruckspracheCombo(string sprachkürzel)
        {
            // A negative index leaves the current selection as it is; setting SelectedIndex raises
            // the combo's SelectionChanged, which rebuilds the report unless _interneAenderung is
            // set.
            int index = Lokalisation.GibIndexDerUnterstütztenSprache(sprachkürzel);
            if (index >= 0)
            {
                druckerSprache.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Der Report wird initialisiert und aufgebaut.
        /// </summary>
        private void InitialisiereReport()
        {
            // With no print language chosen yet, one is picked from the settings; the flag stops
            // that selection from starting a nested build, because the build follows below anyway.
            if (druckerSprache.SelectedIndex < 0)
            {
                _interneAenderung = true;
                SetzeNormAbhängigeDruckSprache();
                _interneAenderung = false;
            }

            DruckDokumentArt dokumentArt;
            // The radio button decides the kind: checked gives the general report, otherwise the
            // parts list.
            if (Allgemeindruck.IsChecked.Value)
                dokumentArt = DruckDokumentArt.Allgemein;
            else
                dokumentArt = DruckDokumentArt.Stueckliste;
            InitialisiereReport(dokumentArt);
        }

        /// <summary>
        /// Der gewünschte Report wird initialisiert und aufgebaut.
        /// </summary>
        private void InitialisiereReport(DruckDokumentArt dokumentArt)
        {
            // The thread culture is switched to the chosen print language while the report is
            // built and restored afterwards; when building throws, the wait cursor is cleared too.
            var currentThreadCulture = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture =
                ((KulturInfo) druckerSprache.SelectedItem).CultureInfo;
            try
            {
                // A value other than these two builds no report, but the culture and cursor are
                // still reset.
                switch (dokumentArt)
                {
                    case DruckDokumentArt.Allgemein:
                        InitialisiereReportAllgemein(
                                (DruckPositionenArt) druckerPosition.SelectedIndex);
                        break;

                    case DruckDokumentArt.Stueckliste:
                        InitialisiereReportStueckliste();
                        break;
                }
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = currentThreadCulture;
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Der Allgemein-Report in der gewünschten TextSprache wird initialisiert und aufgebaut.
        /// </summary>
        private void InitialisiereReportAllgemein(
            DruckPositionenArt positionsArt)
        {
            // The wait cursor is reset at the end; an exception while building leaves it to
            // InitialisiereReport to clear.
            Mouse.OverrideCursor = Cursors.Wait;
            // The scope comes from the combo index cast to DruckPositionenArt, so the item order
            // in the combo has to match the enum.
            switch (positionsArt)
            {
                case DruckPositionenArt.AktuellePosition:
                    Vorschau.InitialisiereReportAllgemein(
                        ((KulturInfo) druckerSprache.SelectedItem).CultureInfo);
                    Vorschau.UpdateLayout();
                    break;

                case DruckPositionenArt.AllePosition:
                    var lvm = (ProjektViewModel)this.DataContext;
                    // One flag per project position, in the same order as Positionen, all set to
                    // true.
                    var positionen = new List<bool>();
                    for (int i = 0;i<lvm.Positionen.Count;i++)
                    {
                        positionen.Add(true);
                    }
                    // The visible viewer is emptied, the report is built in a separate
                    // ReportVorschau, and its finished document is then handed to the visible
                    // viewer.
                    Vorschau.documentViewer.Document = null;
                    Vorschau.UpdateLayout();

                    var vorschau = new ReportVorschau();
                    vorschau.DataContext = (ProjektViewModel)this.DataContext;
                    ProjektDrucken view = this;
                    vorschau.Assoziiere(ref _hauptfenster, ref view);
                    
                    vorschau.InitialisiereReportAllgemein(
                        ((KulturInfo) druckerSprache.SelectedItem).CultureInfo, positionen);
                    Vorschau.documentViewer.Document = vorschau.documentViewer.Document;
                    Vorschau.UpdateLayout();
                    break;

                case DruckPositionenArt.NurSelektiertePositionen:
                    var lvm2 = (ProjektViewModel)this.DataContext;
                    // Flags start false and only grid-selected positions become true; with four
                    // positions and the second and fourth selected, the list is false, true,
                    // false, true.
                    var positionen2 = new List<bool>();
                    for (int i = 0; i < lvm2.Positionen.Count; i++)
                    {
                        positionen2.Add(false);
                    }
                    foreach (KstMain item in
                        _hauptfenster.PositionListe.PositionSteuerelement.PositionDataGrid.SelectedItems)
                    {
                        // A selected item not found in Positionen gives -1, and the indexer then
                        // throws ArgumentOutOfRangeException.
                        int j = lvm2.Positionen.IndexOf(item);
                        positionen2[j] = true;
                    }
                    Vorschau.documentViewer.Document = null;
                    Vorschau.UpdateLayout();

                    var vorschau2 = new ReportVorschau();
                    vorschau2.DataContext = (ProjektViewModel)this.DataContext;
                    ProjektDrucken view2 = this;
                    vorschau2.Assoziiere(ref _hauptfenster, ref view2);

                    vorschau2.InitialisiereReportAllgemein(
                        ((KulturInfo)druckerSprache.SelectedItem).CultureInfo, positionen2);
                    Vorschau.documentViewer.Document = vorschau2.documentViewer.Document;
                    Vorschau.UpdateLayout();

                    break;
            }
            // Reached only when building succeeds; otherwise the finally block in
            // InitialisiereReport clears the cursor.
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Der Stueckliste-Report in der gewünschten TextSprache wird initialisiert und aufgebaut.
        /// </summary>
        private void InitialisiereReportStueckliste()
        {
            // No try here: an exception leaves the wait cursor to the finally block of the calling
            // InitialisiereReport.
            Mouse.OverrideCursor = Cursors.Wait;
            Vorschau.InitialisiereReportStueckliste(
                        ((KulturInfo) druckerSprache.SelectedItem).CultureInfo);
            Vorschau.UpdateLayout();
            Mouse.OverrideCursor = null;
        }

        private void ProjektDrucken_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (!IsVisible)
                return;
            // The second scope item is offered only when the grid holds more than one position,
            // the third only when more than one position is selected.
            if (_hauptfenster.PositionListe.PositionSteuerelement
                    .PositionDataGrid.Items.Count > 1)
            {
                ((ComboBoxItem) druckerPosition.Items.GetItemAt(1)).Visibility =
                    Visibility.Visible;
            }
            else
            {
                ((ComboBoxItem) druckerPosition.Items.GetItemAt(1)).Visibility =
                    Visibility.Collapsed;
            }
            if (_hauptfenster.PositionListe.PositionSteuerelement
                    .PositionDataGrid.SelectedItems.Count > 1)
            {
                ((ComboBoxItem) druckerPosition.Items.GetItemAt(2)).Visibility =
                    Visibility.Visible;
            }
            else
            {
                ((ComboBoxItem) druckerPosition.Items.GetItemAt(2)).Visibility =
                    Visibility.Collapsed;
            }
            // If the chosen scope has just been hidden, the selection falls back to the first item
            // so that no hidden option is used.
            if (((ComboBoxItem)druckerPosition.SelectedItem).Visibility ==
                Visibility.Collapsed)
            {
                druckerPosition.SelectedIndex = 0;
            }
            // The printer list is filled before the report is built; both steps run only while the
            // control is visible.
            Fülle();
            InitialisiereReport();
        }

        private void ProjektDrucken_OnUnloaded(object sender, RoutedEventArgs e)
        {
            // The preview is shut down each time the page is unloaded.
            Vorschau.Beende();
        }

        private void DruckerAuswahl_OnSelectionChanged(
            object sender, SelectionChangedEventArgs e)
        {
        }

        private void Drucken_OnClick(object sender, ExecuteRoutedEventArgs e)
        {
            Vorschau.Drucke();
            // Builds a key from the printed kinds; with the general report checked, the enum name
            // of the chosen scope is appended after Allgemein.
            string text =
                "FreigabeAusgabeVorschau";
            if (Allgemeindruck.IsChecked == true)
                text = text + "Allgemein" + 
                    ((DruckPositionenArt) druckerPosition.SelectedIndex);
            if (Stuecklistedruck.IsChecked == true)
                text = text + "Stueckliste";
            // Printing is recorded on the project under that key, after Vorschau.Drucke has run.
            _projekt.Blob(true, text);
        }

        private void DruckerSprache_OnSelectionChanged(
            object sender, SelectionChangedEventArgs e)
        {
            // Only a user change rebuilds; a change made from code while the flag is set is
            // skipped.
            if (!_interneAenderung)
            {
                InitialisiereReport();
            }
        }

        private void DruckerFußzeile_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
            // A footer edit that reaches its binding source rebuilds the report, so the preview
            // shows the new footer.
            InitialisiereReport();
        }

        /// <summary>
        /// Zeigt den Windows-Druckerzulassungsdialog an.
        /// </summary>
        private void Druckereigenschaften_OnClick(object sender, RoutedEventArgs e)
        {
            Vorschau.DruckerDialog();
        }

        /// <summary>
        /// Zeige "Zulassung", also Reiter "Zulassungen" aus "Eigenschaften" an
        /// </summary>
        private void ZulassungHyper_OnClick(object sender, RoutedEventArgs e)
        {
            // Selecting the properties tab switches the backstage view to it.
            _projekt.ProjektEigenschaftenBackstageTab.IsSelected = true;
        }

        /// <summary>
        /// Zeigt Position an
        /// </summary>
        private void PositionHyper_OnClick(object sender,
            RoutedEventArgs e)
        {
            // The application menu is closed first so that the position view can take focus.
            _hauptfenster.MRibbon.IsApplicationMenuOpen = false;
            _hauptfenster.Position.Focus();
        }

        /// <summary>
        /// Ist nötig, um die Zulassung-Combo korrekt vorzubelegen.
        /// </summary>
        private void DruckerZulassungComboBox_OnLoaded(
            object sender, RoutedEventArgs e)
        {
            if (!IsVisible)
                return;
            ComboBox comboBox = (ComboBox) sender;

            var lvm = (ProjektViewModel) DataContext;
            
            // With nothing selected the first entry is preselected; otherwise the current index is
            // assigned again.
            var i = comboBox.SelectedIndex;
            if (i == -1)
            {
                comboBox.SelectedIndex = 0;
            }
            else
            {
                comboBox.SelectedIndex = i;
            }
        }
        
        private void DruckMitRahmen_Changed(object sender, RoutedEventArgs e)
        {
            // Vorschau is checked because these handlers can fire before the preview element has
            // been assigned, and a build would then fail.
            if (Vorschau != null)
            {
                InitialisiereReport();
            }
        }

        private void DruckerPosition_SelectionChanged(
            object sender, SelectionChangedEventArgs e)
        {
            if (Vorschau != null)
            {
                InitialisiereReport();
            }
        }

        private void Allgemeindruck_Checked(object sender, RoutedEventArgs e)
        {
            if (Vorschau != null)
            {
                InitialisiereReport();
            }
        }

        private void Stuecklistedruck_Checked(object sender, RoutedEventArgs e)
        {
            if (Vorschau != null)
            {
                InitialisiereReport();
            }
        }
    }
}
