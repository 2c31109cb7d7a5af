/*
 * Antenna gain unit whose text form is the fixed string "dBi"; it only overrides ToString.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter
{
    /// <summary>
    /// Antenna gain unit "dBi"
    /// </summary>
    [Serializable]
    public class UnitDezibelIsotropic : UnitAntennaFactor
    {
        #region Methods

        public override string ToString()
        {
            return "dBi";
        }

        #endregion Methods
    }
}
