using IsokorbKST.Models;
using IsokorbKST.Models.Einheiten;
using System.Runtime.CompilerServices;

namespace IsokorbKST.ViewModels
{
    // das AppViewModel greift auf das ApplikationsModel zu.,
    // es teilt dem Model die Änderungen mit 
    // es wird über Änderung im Model informiert
    public class ApplikationViewModel
    {
        private readonly ApplikationsModel _appModel;
        
        private bool _zeigeSchweißnaht;

        public bool ZeigeSchweißnaht
        {
            get
            {
                return _zeigeSchweißnaht;
            }
            set
            {
                // There is no equality check, so every assignment, the one in the constructor
                // included, is passed to the model.
                _zeigeSchweißnaht = value;
                _appModel.SetzeZeigeSchweißnaht(value);
            }
        }

        public ApplikationViewModel(ApplikationsModel appModel)
        {
            _appModel = appModel;
            // Taking over the model's value also writes it straight back through the setter.
            ZeigeSchweißnaht = _appModel.ZeigeSchweißnaht;
        }
    }
}
