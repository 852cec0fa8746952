/*
 * Code-behind for a result control that runs a permission check, loads its XAML and then adjusts
 * the result DataGrid as it auto-generates columns and updates cells. It drops two columns,
 * retitles heading columns and rewrites bound cell text through HTMLformat.
 */
using ActiproSoftware.Windows.Controls.Ribbon;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using Sollavex.Gemeinsam.WPF.Sprache;
using Sollavex.Textformat.WPF;
using IsokorbKST.ViewModels;
using System;
using System.Windows.Controls;
using System.Windows;
using Sollavex.Gemeinsam.Allgemein;
using Sollavex.Gemeinsam.Basis;
using IsokorbKST.Zentral;
using System.Windows.Data;

namespace IsokorbKST.View.Steuerelemente
{/// <summary>
    /// Interaktionslogik für ErgebnisMP.xaml
    /// </summary>
    public partial class ErgebnisMP : UserControl
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public ErgebnisMP()
        {
            BerechtigungPrüfer.Prüfen();
            this.InitializeComponent();
        }

        private void ErgebnisDataGrid_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            if (e.PropertyName == "isoIndex" || e.PropertyName == "isIso")
            {
                e.Cancel = true;
            }

            if (e.PropertyName.Contains("Überschrift") && e.Column is DataGridBoundColumn)
            {
                // Bei Überschriften die Baureihenbezeichnung auslesen, den Titel dahinter
                DataGridBoundColumn Spalte = e.Column as DataGridBoundColumn;

                // Every occurrence of "Überschrift" is removed, not only a prefix: a property
                // "ÜberschriftXY" gets the header "XY".
                Spalte.Header = e.PropertyName.Replace("Überschrift", "");

                // FindResource searches upward from Ergebnis1 and throws if the key is missing.
                Style esStyle = Ergebnis1.FindResource("TemplateÜberschrift_Spaltenbreite") as Style;
                Spalte.ElementStyle = esStyle;
            }
        }

        private void ErgebnisDataGrid_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            TextBlock text = e.TargetObject as TextBlock;

            if (text != null)
            {
                // This runs only for bindings that raise TargetUpdated; the text the binding just
                // wrote is passed back through HTMLformat into the same TextBlock.
                HTMLformat.WriteIntoTextBlock(text, text.Text);
            }
        }
    }
}
