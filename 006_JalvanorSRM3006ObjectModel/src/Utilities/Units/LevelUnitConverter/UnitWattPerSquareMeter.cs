using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter
{
    /// <summary>
    /// Defines the watt per square meter level unit
    /// </summary>
    [Serializable]
    public class UnitWattPerSquareMeter : LevelUnit
    {
        /// <summary>
        /// This text is the unit's display and lookup key. StandardViewOptionsSettings matches
        /// selected units against it, ignoring case, so changing it changes which stored selections
        /// are recognised.
        /// </summary>
        public override string ToString()
        {
            return "W/m^2";
        }

    }
}
