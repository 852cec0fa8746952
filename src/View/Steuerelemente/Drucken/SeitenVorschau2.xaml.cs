/*
 * Page viewer for flow documents whose content and layout come from its XAML; the constructor only
 * loads that markup.
 */
using System.Windows;
using System.Windows.Controls;
using IsokorbKST.ViewModels;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using Sollavex.Gemeinsam.WPF.Sprache;

namespace IsokorbKST.View.Steuerelemente.Drucken
{
    /// <summary>
    /// Interaction logic for SeitenVorschau2.xaml
    /// </summary>
    public partial class SeitenVorschau2 : FlowDocumentPageViewer
    {
        public SeitenVorschau2()
        {
            this.InitializeComponent();
        }
    }
}
