/*
 * Page viewer for flow documents; the code-behind only loads its XAML markup in the constructor
 * and adds no logic.
 */
using System.Windows;
using System.Windows.Controls;
using IsokorbKST.ViewModels;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace IsokorbKST.View.Steuerelemente.Drucken
{
    /// <summary>
    /// Interaction logic for SeitenVorschau.xaml
    /// </summary>
    public partial class SeitenVorschau : FlowDocumentPageViewer
    {
        public SeitenVorschau()
        {
            this.InitializeComponent();
        }
    }
}
