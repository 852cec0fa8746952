using IsokorbKST.Models.Einheiten;
using System.Runtime.CompilerServices;

namespace IsokorbKST.ViewModels
{
    public class EinheitenViewModel
    {
        IsokorbKST.Models.Einheiten.EinheitenModel _einheitenModel;

        public EinheitenViewModel(EinheitenModel einheitenModel)
        {
            _einheitenModel = einheitenModel;
        }

        /// <summary>
        /// Fixed positions in the model's unit list: 1 is length, 2 is force and 3 is moment, so
        /// the list needs at least four entries.
        /// </summary>
        public Einheit Laenge
        {
            get
            {
                return _einheitenModel.Liste[1];
            }
        }
        public Einheit Kraft
        {
            get
            {
                return _einheitenModel.Liste[2];
            }
        }

        public Einheit Moment
        {
            get
            {
                return _einheitenModel.Liste[3];
            }
        }
    }
}
