/*
 * Page viewer for flow documents; its look and bindings are defined in XAML, and the constructor
 * only loads that markup, so paging and display are left to the FlowDocumentPageViewer base class.
 */
using System.Windows;
using System.Windows.Controls;
using Sollavex.Gemeinsam.Allgemein;
using System.Windows.Markup;
using ActiproSoftware.Windows.Media;
using IsokorbKST.Properties;
using IsokorbKST.ViewModels;
using Sollavex.Gemeinsam.WPF.Bilder;
using Ixlavio.Calculation.Isokorb.KST.Allgemein;
using Ixlavio.Calculation.Isokorb.KST.Common.Monodrawing;

namespace IsokorbKST.View.Steuerelemente.Drucken
{
    /// <summary>
    /// Interaction logic for SeitenVorschau3FlowDocument.xaml
    /// </summary>
    public partial class SeitenVorschau3FlowDocument : FlowDocumentPageViewer
    {
        public SeitenVorschau3FlowDocument()
        {
            this.InitializeComponent();
        }
    }
}
