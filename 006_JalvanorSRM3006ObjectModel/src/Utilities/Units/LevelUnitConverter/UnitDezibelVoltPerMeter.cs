using System;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter
{
    /// <summary>
    /// Defines the DezibelVoltPerMeter level unit
    /// </summary>
    [Serializable]
    public class UnitDezibelVoltPerMeter : LevelUnit
    {
        /// <summary>
        /// Used as the unit's display name and as the key for case-insensitive matching in the view
        /// option unit lists.
        /// </summary>
        public override string ToString()
        {
            return "dBV/m";
        }

    }
}
