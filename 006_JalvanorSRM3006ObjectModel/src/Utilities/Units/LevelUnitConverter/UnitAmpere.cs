using System;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter
{
    /// <summary>
    /// Defines the ampere level unit
    /// </summary>
    [Serializable]
    public class UnitAmpere : LevelUnit
    {
        /// <summary>
        /// Display name of the unit, also usable as a text key when matching units.
        /// </summary>
        public override string ToString()
        {
            return "A";
        }
    }
}
