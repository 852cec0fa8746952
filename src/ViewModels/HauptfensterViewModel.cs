/*
 * Exposes a help command whose execution is turned into the ZeigeHilfeKommandoAusgelöst event, so
 * code outside the view model can react to it.
 */
using System;
using System.Windows.Input;
using Sollavex.Gemeinsam.Allgemein;
using Sollavex.Gemeinsam.Basis;
using Sollavex.Gemeinsam.WPF;
using IsokorbKST.Models;
using System.Windows.Controls;
using System.Windows.Markup;



namespace IsokorbKST.ViewModels
{
    public class HauptfensterViewModel : ViewModelBasis
    {
        private Model _model;
        private bool _nachweisLf1Ok;

        public event EventHandler ZeigeHilfeKommandoAusgelöst;

        public ICommand ZeigeHilfeKommando { get; private set; }

        public HauptfensterViewModel(Model model)
        {
            _model = model;
            ZeigeHilfeKommando = new RelayKommando(ZeigeHilfeFenster);
        }

        private void AktualisiereModelEigenschaften()
        {
            
        }

        private void ZeigeHilfeFenster(object obj)
        {
            SendeZeigeHilfeKommandoAusgelöst();
        }

        private void SendeZeigeHilfeKommandoAusgelöst()
        {
            // The null-conditional call lets the command run even when no one has subscribed.
            ZeigeHilfeKommandoAusgelöst?.Invoke(this, EventArgs.Empty);
        }
    }
}
