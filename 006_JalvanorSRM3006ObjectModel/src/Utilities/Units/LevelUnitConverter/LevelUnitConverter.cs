using System;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter
{
    /// <summary>
    /// Hilfsklasse, implementiert die Umrechnung zwischen verschiedenen Einheiten für LevelUnitValue.
    /// </summary>
    [Serializable]
    static class LevelUnitConverter
    {
        /// <summary>
        /// The source unit is assumed to be the raw value, which this converter treats like W/m².
        /// </summary>
        internal static double Convert(double value, ILevelUnit to)
        {
            return Convert(value, UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.RawValue), to);
        }

        /// <summary>
        /// Diese Methode liefert den Rohwert umgerechnet in einen anderen Einheitswert.
        /// </summary>
        /// <param name="value">Wert, der konvertiert werden soll.</param>
        /// <param name="from">Einheit des Wertes.</param>
        /// <param name="to">Ziel-Einheit.</param>
        public static double Convert(double value, ILevelUnit from, ILevelUnit to)
        {
            // A null unit or identical unit types return the value unchanged.
            if (from == null) return value;
            if (to == null) return value;
            if (from.GetType() == to.GetType()) return value;

            // Every conversion goes through W/m² as the base: first from the source unit into
            // W/m², then from W/m² into the target unit.
            var baseValue = GetBaseValueInUnit(value, from);
            var unitValue = GetUnitValueFromBaseValue(baseValue, to);

            return unitValue;
        }

        #region Rohwert-Einheiten-Konvertierung

        /// <summary>
        /// Diese Methode liefert den Wert eines Rohwertes umgerechnet in eine Einheit.
        /// </summary>
        /// <param name="value">Rohwert, der umgerechnet werden soll.</param>
        /// <param name="from">Einheit, in die der Rohwert konvertiert werden soll.</param>
        /// <returns>Der konvertierte Wert des Rohwertes in der angegebenen Einheit.</returns>
        internal static double GetUnitValueFromBaseValue(double value, ILevelUnit from)
        {
            Type type = from.GetType();
            double ret = 0.0;

            if (type == typeof(UnitWattPerSquareMeter) || type == typeof(UnitRawValue))
            {
                ret = value;
            }
            else if (type == typeof(UnitWattPerSquareCentimeter))
            {
                ret = 1.0e-4 * value;
            }
            else if (type == typeof(UnitAmperePerMeter))
            {
                // H = sqrt(S / Z0). Example: 376.99 W/m² gives 1 A/m.
                ret = Math.Sqrt(value * _Inv_Z0);
            }
            else if (type == typeof(UnitVoltPerMeter))
            {
                ret = Math.Sqrt(value * _Z0);
            }
            else if (type == typeof(UnitDezibelAmperePerMeter))
            {
                // Log of zero returns negative infinity, and log of a negative value returns NaN.
                // The dB branches pass both through unchanged.
                ret = SrmUnitConverter.kdB * Math.Log(value) - 25.76331;
            }
            else if (type == typeof(UnitDezibelVoltPerMeter))
            {
                ret = SrmUnitConverter.kdB * Math.Log(value) + 25.76331;
            }
            else if (type == typeof(UnitDezibelMilliWattVoltPerMeter))
            {
                ret = SrmUnitConverter.kdB * Math.Log(value) + 85.76331;
            }
            else if (type == typeof(UnitDezibelMicroWattVoltPerMeter))
            {
                ret = SrmUnitConverter.kdB * Math.Log(value) + 145.76331;
            }
            return ret;
        }

        /// <summary>
        /// Diese Methode liefert den Rohwert zu einem Wert in einer Einheit.
        /// </summary>
        /// <param name="baseValue">Wert, der in den Rohwert umgerechnet werden soll.</param>
        /// <param name="to">Einheit des Wertes.</param>
        /// <returns>Der entsprechende Rohwert.</returns>
        public static double GetBaseValueInUnit(double baseValue, ILevelUnit to)
        {
            Type type = to.GetType();
            double ret = 0.0;

            if (type == typeof(UnitWattPerSquareMeter) || type == typeof(UnitRawValue))
            {
                ret = baseValue;
            }
            else if (type == typeof(UnitWattPerSquareCentimeter))
            {
                ret = 1.0e+4 * baseValue;
            }
            else if (type == typeof(UnitAmperePerMeter))
            {
                // S = H² · Z0, because dividing by 1/Z0 multiplies by Z0. Example: 1 A/m gives
                // 376.99 W/m².
                ret = Math.Pow(baseValue, 2) / _Inv_Z0;
            }
            else if (type == typeof(UnitVoltPerMeter))
            {
                // S = E² / Z0. Example: 1 V/m gives about 0.00265 W/m².
                ret = Math.Pow(baseValue, 2) / _Z0;
            }
            else if (type == typeof(UnitDezibelAmperePerMeter))
            {
                // The offsets here must mirror the ones in GetUnitValueFromBaseValue with opposite
                // sign, or round trips drift.
                ret = Math.Pow(Math.E, (baseValue + 25.76331) / SrmUnitConverter.kdB);
            }
            else if (type == typeof(UnitDezibelVoltPerMeter))
            {
                ret = Math.Pow(Math.E, (baseValue - 25.76331) / SrmUnitConverter.kdB);
            }
            else if (type == typeof(UnitDezibelMilliWattVoltPerMeter))
            {
                ret = Math.Pow(Math.E, (baseValue - 85.76331) / SrmUnitConverter.kdB);
            }
            else if (type == typeof(UnitDezibelMicroWattVoltPerMeter))
            {
                ret = Math.Pow(Math.E, (baseValue - 145.76331) / SrmUnitConverter.kdB);
            }
            return ret;
        }

        #region For internal use only
        /// <summary>
        /// Field impedance in ohms used by both directions. _Inv_Z0 is derived from it, so the two
        /// always stay consistent.
        /// </summary>
        static readonly double _Z0 = 376.991118430775153360220128;
        static readonly double _Inv_Z0 = 1.0 / _Z0;
        #endregion
        #endregion
    }
}
