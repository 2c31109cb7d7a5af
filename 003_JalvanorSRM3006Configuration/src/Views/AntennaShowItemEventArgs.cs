/*
 * Event data that carries an antenna together with the antenna-factor unit it is shown in. Both
 * values are passed to the constructor and can be replaced afterwards through the read-write
 * properties, so a handler can change either one.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;

namespace Jalvanor.SRM3006.Configuration.Views
{
    class AntennaShowItemEventArgs : System.EventArgs
    {
        IAntenna _antenna;
        IUnitAntennaFactor _shownAntUnit;

        public AntennaShowItemEventArgs(IAntenna actualItem, IUnitAntennaFactor shownAntUnit)
        {
            this._antenna = actualItem;
            this._shownAntUnit = shownAntUnit;
        }

        public IAntenna ActualItem
        {
            get { return _antenna; }
            set { _antenna = value; }
        }

        public IUnitAntennaFactor ShownAntUnit
        {
            get
            {
                return _shownAntUnit;
            }
            set
            {
                _shownAntUnit = value;
            }
        }
    }

}
