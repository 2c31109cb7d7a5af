using System;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter
{
    /// <summary>
    /// Klasse der physikalische Einheit Dezibel-Ampere pro Meter (dBA/m).
    /// </summary> 
    [Serializable]
    public class UnitDezibelAmperePerMeter : LevelUnit, ILevelUnit
    {
        /// <summary>
        /// Liefert den Name der physikalische Einheit als string.
        /// </summary>
        /// <returns>"dBA/m"</returns>
        public override string ToString()
        {
            // This text is the unit name returned to callers; changing it changes every displayed
            // or compared unit string.
            return "dBA/m";
        }

        /// <summary>
        /// Konstruktor legt eine Instanz dieser Klasse an.
        /// </summary> 
        public UnitDezibelAmperePerMeter() : base() { }
    }
}
