/*
 * Colours one row of the result grid red while the view model reports SchwingungNichtGut and
 * restores plain styling otherwise. The work runs in the LayoutUpdated handler, so it is redone
 * after every layout pass without any explicit notification.
 */
using System;
using System.Windows;
using Sollavex.Gemeinsam.Logbuch;
using Sollavex.Gemeinsam.WPF.Sprache;
using IsokorbKST.Properties;
using IsokorbKST.ViewModels;

namespace IsokorbKST.View.Steuerelemente
{
    /// <summary>
    ///     Interaktionslogik für Ergebnis.xaml
    ///     Projektname: IsokorbKST
    ///     Quellcode_ReadOnly/UI/Steuerelemente/Ergebnis.xaml.cs
    /// </summary>
    public partial class Ergebnis
    {
        /// <summary>
        /// Both thicknesses are set once in the constructor, so every pass assigns and compares the
        /// same values; Thickness is a struct and compares by value.
        /// </summary>
        private readonly Thickness _keinRahmen;
        private readonly Thickness _roterRahmen;
        private System.Windows.Controls.ToolTip tooltipWarnung;

        /// <summary>
        ///     Initialisiert eine neue Instanz der <see cref="Ergebnis" /> class.
        /// </summary>
        public Ergebnis()
        {
            _roterRahmen = new Thickness(1, 1, 1, 1);
            _keinRahmen = new Thickness(0);
            InitializeComponent();
        }

        private void Ergebnis1_LayoutUpdated(object sender, EventArgs e)
        {
            // A null DataContext skips all styling.
            var vm = (ErgebnisViewModel)DataContext;
            if (vm != null)
                try
                {
                    // GetItemAt throws when the grid holds fewer than ten items, and that case
                    // lands in the catch below.
                    var dataItem = ErgebnisDataGrid.Items.GetItemAt(9);
                    // ContainerFromItem gives null when no row container exists for the item, and
                    // then nothing is styled until a later pass.
                    if (ErgebnisDataGrid.ItemContainerGenerator.ContainerFromItem(dataItem) is System.Windows.Controls.DataGridRow row)
                        if (vm.SchwingungNichtGut)
                        {
                            // True only on the pass where the row turns red: a row at thickness 0
                            // gives true, and one already at 1 gives false.
                            var wirdRot = row.BorderThickness != _roterRahmen;
                            row.BorderBrush = System.Windows.Media.Brushes.Red;
                            row.Background = System.Windows.Media.Brushes.MistyRose;
                            row.BorderThickness = _roterRahmen;
                            row.ToolTip = tooltipWarnung;
                            // Scrolls the failing row into view once, when it turns red, so the
                            // warning is seen and the user can still scroll away from it.
                            if (wirdRot)
                                row.BringIntoView();
                        }
                        else
                        {
                            row.BorderBrush = System.Windows.Media.Brushes.Transparent;
                            row.Background = System.Windows.Media.Brushes.White;
                            row.BorderThickness = _keinRahmen;
                        }
                }
                catch (Exception exception)
                {
                    // Any exception here is reported with localized text instead of escaping the
                    // layout event.
                    Fehler.Info(Lokalisation.GibText(Properties.Resources.Ergebnis_Mangel), exception, true);
                }
        }
    }
}
