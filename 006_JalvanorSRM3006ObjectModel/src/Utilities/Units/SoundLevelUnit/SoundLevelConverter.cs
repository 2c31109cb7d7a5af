/*
 * Converts sound-level values between unit types by way of a common base value. The source value
 * is first turned into a base value, and that base value is then expressed in the target unit. The
 * one-argument overload treats its input as a raw value.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.SoundLevelUnit.Interfaces;
using System.Linq;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.SoundLevelUnit
{
  internal static class SoundLevelConverter
  {
    internal static double Convert(double value, ISoundLevelUnit to)
    {
      // The source unit is fetched from the shared flyweight factory under the RawValue key.
      ISoundLevelUnit from = UnitFlyweightFactory.Instance.GetSoundLevelUnit(SoundLevelUnitKeys.RawValue);

      return Convert(value, from, to);
    }

    internal static double Convert(double value, ISoundLevelUnit from, ISoundLevelUnit to)
    {
      if (from == null)
        return value;
      if (to == null)
        return value;
      if (from.GetType() == to.GetType())
        return value;

      // Example: 3 in UnitA becomes base 9 by squaring, and converting that to UnitRawValue leaves
      // 9.
      double baseValue = GetBaseValueInUnit(value, from);
      double valueInUnit = GetUnitValueFromBaseValue(baseValue, to);

      return valueInUnit;
    }

    /// <summary>
    /// An unknown target unit gives 0.0.
    /// </summary>
    private static double GetUnitValueFromBaseValue(double value, ISoundLevelUnit from)
    {
      Type type = from.GetType();
      double retValue = 0.0;

      if (type == typeof(UnitA)) 
      {
        // The square root undoes the squaring done in GetBaseValueInUnit for UnitA.
        retValue = System.Math.Sqrt(value);
      }
      else if (type == typeof(UnitDezibelA))
      {
        // The natural log scaled by kdB undoes the exponential in GetBaseValueInUnit. A base value
        // of 0 gives negative infinity, and a negative one gives NaN.
        retValue = SrmUnitConverter.kdB * System.Math.Log(value);
      }
      else if (type == typeof(UnitRawValue))
      {
        retValue = value;
      }

      return retValue;          
    }

    private static double GetBaseValueInUnit(double baseValue, ISoundLevelUnit to)
    {
      Type type = to.GetType();
      // An unrecognized source unit type gives a base value of 0.0.
      double retValue = 0.0;

      if (type == typeof(UnitA))
      {
        retValue = System.Math.Pow(baseValue, 2);
      }
      else if (type == typeof(UnitDezibelA))
      {
        retValue = System.Math.Pow(System.Math.E, baseValue / SrmUnitConverter.kdB);
      }
      else if (type == typeof(UnitRawValue))
      {
        retValue = baseValue;
      }

      return retValue;
    }
  }
}
