using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ActivityUnit.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.ActivityUnit
{
    /// <summary>
    /// Converts an activity value into an activity value of another unit.
    /// </summary>
    [Serializable]
    static class ActivityUnitConverter
    {
        /// <summary>
        /// Offset for dezibel milliwatt unit [dBm].
        /// </summary>
        private const double offsetDezibelMilliwatt = 30.0;
        
        /// <summary>
        /// Offset for dezibel volt unit [dBV].
        /// </summary>
        private const double offsetDezibelVolt = 16.9897;
        
        /// <summary>
        /// Offset for dezibel millivolt unit [dBmV].
        /// </summary>
        private const double offsetDezibelMillivolt = 76.9897;
        
        /// <summary>
        /// Offset for dezibel microvolt unit [dBuV].
        /// </summary>
        private const double offsetDezibelMicroVolt = 136.9897;

        /// <summary>
        /// Convert an activity value from raw value to another activity unit.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <param name="to">Activity unit to convert to.</param>
        /// <returns>Converted activity value.</returns>
        internal static double Convert(double value, IActivityUnit to)
        {
            // Without a source unit, the value is read as a raw value.
            IActivityUnit from = UnitFlyweightFactory.Instance.GetActivityUnit(ActivityUnitKeys.RawValue);
            return Convert(value, from, to);
        }

        /// <summary>
        /// Convert an activity value from an activity unit to another activity unit.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <param name="from">Activity unit to convert value from.</param>
        /// <param name="to">Activity unit to convert to.</param>
        /// <returns>Converted activity value.</returns>
        internal static double Convert(double value, IActivityUnit from, IActivityUnit to)
        {
            // A null unit, or the same unit on both sides, returns the value unchanged.
            if (from == null) 
            { 
                return value; 
            }
            if (to == null) 
            { 
                return value; 
            }
            if (from.GetType() == to.GetType()) 
            { 
                return value; 
            }

            // Every conversion goes through the raw base value, so each unit needs only a to-base
            // and a from-base formula.
            double valueInBaseUnit = GetBaseValueInUnit(value, from);
            return GetUnitValueFromBaseValue(valueInBaseUnit, to);
        }

        /// <summary>
        /// Uses the natural logarithm scaled by kdB plus a unit offset. A value of 0 gives negative
        /// infinity and a negative value gives NaN. Unknown unit types give 0.
        /// </summary>
        static double GetUnitValueFromBaseValue(double value, IActivityUnit from)
        {
            Type type = from.GetType();

            double result = 0.0;
            
            if (type == typeof(DezibelMilliwatt))
            {
                result = SrmUnitConverter.kdB * Math.Log(value) + offsetDezibelMilliwatt;
            }
            else if (type == typeof(DezibelVolt))
            {
                result = SrmUnitConverter.kdB * Math.Log(value) + offsetDezibelVolt;
            }
            else if (type == typeof(DezibelMilliVolt))
            {
                result = SrmUnitConverter.kdB * Math.Log(value) + offsetDezibelMillivolt;
            }
            else if (type == typeof(DezibelMicroVolt))
            {
                result = SrmUnitConverter.kdB * Math.Log(value) + offsetDezibelMicroVolt;
            }
            else if (type == typeof(UnitRawValue))
            {
                result = value;
            }
            return result;
        }

        /// <summary>
        /// Inverse of GetUnitValueFromBaseValue: e to the power (value minus offset) divided by
        /// kdB. The result is always positive for the dB units, and unknown unit types give 0.
        /// </summary>
        static double GetBaseValueInUnit(double value, IActivityUnit from)
        {
            Type type = from.GetType();

            double result = 0.0;

            if (type == typeof(DezibelMilliwatt))
            {
                result = Math.Pow(Math.E, (value - offsetDezibelMilliwatt) / SrmUnitConverter.kdB);
            }
            else if (type == typeof(DezibelVolt))
            {
                result = Math.Pow(Math.E, (value - offsetDezibelVolt) / SrmUnitConverter.kdB);
            }
            else if(type == typeof(DezibelMilliVolt))
            {
                result = Math.Pow(Math.E, (value - offsetDezibelMillivolt) / SrmUnitConverter.kdB);
            }
            else if(type == typeof(DezibelMicroVolt))
            {
                result = Math.Pow(Math.E, (value - offsetDezibelMicroVolt) / SrmUnitConverter.kdB);
            }
            else if (type == typeof(UnitRawValue))
            {
                result = value;
            }

            return result;
        }
    }
}
