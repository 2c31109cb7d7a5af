using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter
{
    /// <summary>
    /// Level unit Watt per square centimeter.
    /// </summary>
    [Serializable]
    public class UnitWattPerSquareCentimeter : LevelUnit
    {
        /// <summary>
        /// To string.
        /// </summary>
        /// <returns>String.</returns>
        public override String ToString()
        {
            // The text shown to the user for this unit; code that compares unit names depends on
            // this exact spelling.
            return "W/cm^2";
        }
    }
}
