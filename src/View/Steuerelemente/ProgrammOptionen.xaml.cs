/*
 * Forwards the options panel's combo box and ribbon button events to the ProgrammOptionenViewModel
 * found in DataContext, doing nothing when it is null. The language list is an index-keyed map in
 * Lokalisation. On load, the code stored in Settings.Default selects the matching entry, and a
 * later selection maps back to a code that is applied, stored and announced to the view model.
 * Setting the index on load can itself raise the selection handler, which then applies the stored
 * language again.
 */
using System.Windows;
using System.Windows.Controls;
using Sollavex.Gemeinsam.WPF.Sprache;
using IsokorbKST.Properties;
using IsokorbKST.ViewModels;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;

namespace IsokorbKST.View.Steuerelemente
{
    /// <summary>
    ///     Interaktionslogik für ProgrammOptionen.xaml
    ///     Projektname: IsokorbKST
    ///     Quellcode_ReadOnly/UI/Steuerelemente/ProgrammOptionen.xaml.cs
    /// </summary>
    public partial class ProgrammOptionen
    {
        /// <summary>
        ///     Initialisiert eine neue Instanz der <see cref="ProgrammOptionen" /> class.
        /// </summary>
        public ProgrammOptionen()
        {
            InitializeComponent();
        }

        private void ProgrammOptionen_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (IsVisible)
            {
                // A negative index means the stored code is not in the list, and the selection
                // then stays as it is.
                int index = Lokalisation.GibIndexDerUnterstütztenSprache(Settings.Default.Sprachkürzel);
                if (index >= 0) Sprache.SelectedIndex = index;
            }
        }

        private void Sprache_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changes are ignored while the panel is not visible.
            if (IsVisible)
            {
                var cbx = (System.Windows.Controls.ComboBox)sender;
                // SelectedIndex is -1 when the selection is cleared; that and an index missing
                // from SprachenUnterstützt change nothing.
                if (cbx != null && cbx.SelectedIndex > -1)
                {
                    string nlk;
                    bool sprachenExists = Lokalisation.SprachenUnterstützt.TryGetValue(cbx.SelectedIndex, out nlk);
                    if (sprachenExists)
                        if (Lokalisation.IstSpracheUnterstützt(nlk))
                        {
                            // The view model is notified last, so it reads the language already
                            // set and stored.
                            Lokalisation.SetzeSprache(nlk);
                            Settings.Default.Sprachkürzel = nlk;

                            var vm = (ProgrammOptionenViewModel)DataContext;
                            vm?.SprachEigenschaftGeändert();
                        }
                }
            }
        }

        private void AutomatischesSpeichern_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var cbx = (System.Windows.Controls.ComboBox)sender;
            var vm = (ProgrammOptionenViewModel)DataContext;
            // Index 0 turns automatic saving on and 1 turns it off; any other index leaves the
            // setting as it was.
            if (vm != null)
                if (cbx.SelectedIndex == 0)
                    vm.AutomatischesSpeichern = true;
                else if (cbx.SelectedIndex == 1) vm.AutomatischesSpeichern = false;
        }

        private void Einheiten_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void Werkseinstellungen_OnClick(object sender, ExecuteRoutedEventArgs e)
        {
            var vm = (ProgrammOptionenViewModel)DataContext;
            if (vm != null) vm.WerkeinstellungenZurücksetzenButtonClicked();
        }

        private void ZuletztGespeichert_OnClick(object sender, ExecuteRoutedEventArgs e)
        {
            var vm = (ProgrammOptionenViewModel)DataContext;
            if (vm != null) vm.BenutzerProfilZurücksetzenButtonClicked();
        }

        private void AktuellesProfilSpeichern_OnClick(object sender, ExecuteRoutedEventArgs e)
        {
            var vm = (ProgrammOptionenViewModel)DataContext;
            if (vm != null) vm.AktuellesProfilSpeichernButtonClicked();
        }
    }
}
