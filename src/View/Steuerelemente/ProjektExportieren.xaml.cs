/*
 * Ribbon commands that pass the current project's file name to the CAD dock window's save routines
 * for PDF, DWG or DXF export. Each handler reads the view model from DataContext when it is
 * clicked.
 */
using System.Windows.Controls;
using System.Linq.Expressions;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using IsokorbKST.View.Andockfenster;
using IsokorbKST.ViewModels;

namespace IsokorbKST.View.Steuerelemente
{
    /// <summary>
    /// Interaktionslogik für ProjektExportieren.xaml
    /// </summary>
    public partial class ProjektExportieren : UserControl
    {
        private ProjektViewModel _viewModel;

        public ProjektExportieren()
        {
            InitializeComponent();
        }

        private void SpeichereAlsPdfClick(object sender, ExecuteRoutedEventArgs e)
        {
            // The cast throws if DataContext is not a ProjektViewModel, and a null DataContext
            // fails on the next line when the file name is read.
            ProjektViewModel daten = (ProjektViewModel)DataContext;
            Andockfenster.CAD.SpeichereAlsPdf(daten.ProjektDateiName);
        }

        private void SpeichereAlsDwgClick(object sender, ExecuteRoutedEventArgs e)
        {
            ProjektViewModel daten = (ProjektViewModel)DataContext;
            Andockfenster.CAD.SpeichereAlsDwg(daten.ProjektDateiName);
        }

        private void SpeichereAlsDxfClick(object sender, ExecuteRoutedEventArgs e)
        {
            ProjektViewModel daten = (ProjektViewModel)DataContext;
            Andockfenster.CAD.SpeichereAlsDxf(daten.ProjektDateiName);
        }
    }
}
