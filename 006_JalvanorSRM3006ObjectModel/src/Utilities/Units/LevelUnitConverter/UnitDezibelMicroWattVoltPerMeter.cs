namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter
{
    using System;

    /// <summary>
    /// Beschreibungen von regulären LevelUnits
    /// </summary>
    [Serializable]
    public class UnitDezibelMicroWattVoltPerMeter : LevelUnit
    {
        /// <summary>
        /// Display text for this unit.
        /// </summary>
        public override string ToString()
        {
            return "dBuV/m";
        }
    }
}
