/*
 * Command for a position view model that always reports itself executable. Execute does nothing,
 * and CanExecuteChanged is never raised here.
 */
using System;
using System.Windows.Input;
using Sollavex.Gemeinsam.CAD.EngineDWG.Programm;
using IsokorbKST.View.Steuerelemente;
using IsokorbKST.ViewModels;

namespace IsokorbKST.Projekt
{    
    public class NeuePositionKommando : System.Windows.Input.ICommand
    {
        /// <summary>
        /// Daten zur View
        /// </summary>
        private PositionViewModel _viewModel;
        public NeuePositionKommando(PositionViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// The parameter is ignored.
        /// </summary>
        public void Execute(object parameter)
        {
        }
    }
}
