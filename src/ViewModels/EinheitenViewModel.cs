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
        /// Fixed positions in the model's unit list, by unit size: length, force and moment, so
        /// the list needs at least four entries.
        /// </summary>
        public Einheit Laenge
        {
            get
            {
                return _einheitenModel.Liste[(int)EinheitenModel.EinheitGroesse.Laenge];
            }
        }
        public Einheit Kraft
        {
            get
            {
                return _einheitenModel.Liste[(int)EinheitenModel.EinheitGroesse.Kraft];
            }
        }

        public Einheit Moment
        {
            get
            {
                return _einheitenModel.Liste[(int)EinheitenModel.EinheitGroesse.Moment];
            }
        }
    }
}
