using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter
{
    /// <summary>
    /// UnitAmperePerMeter class
    /// </summary>
    [Serializable]
    public class UnitAmperePerMeter : LevelUnit
    {
        /// <summary>
        /// Returns the AmperePerMeter as a string
        /// </summary>
        /// <returns>a string with a unit identifier</returns>
        public override string ToString()
        {
            // This string is also the lookup key for GetLevelUnitFromString, which matches it
            // ignoring case.
            return "A/m";
        }
    }
}
