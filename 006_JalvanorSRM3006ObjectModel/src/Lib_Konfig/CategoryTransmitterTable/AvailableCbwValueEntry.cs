/*
 * Holds one cbw value with its unit as a serializable pair that cannot change after construction.
 * ToString writes the value, a space and the unit text. The static GetValueAndUnitFromString
 * parses that form back into a number and a unit from UnitFlyweightFactory. It also accepts the
 * localized ID_AutoCBW text alone, which it reports through isAuto.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable
{
   /// <summary>
   /// Container for a single cbw value
   /// </summary>
   [Serializable]
   public class AvailableCbwValueEntry
   {
      private readonly double _cbwValue;
      private readonly ICombinedSIUnit _cbwUnit;

      /// <summary>
      ///   Value for the available cbw
      /// </summary>
      public double CbwValue
      {
         get { return _cbwValue; }
      }

      /// <summary>
      ///   Unit for available cbw
      /// </summary>
      public ICombinedSIUnit CbwUnit
      {
         get { return _cbwUnit; }
      }

      /// <summary>
      ///   Constructor
      /// </summary>
      public AvailableCbwValueEntry(double value, ICombinedSIUnit unit)
      {
         _cbwUnit = unit;
         _cbwValue = value;
      }

      /// <summary>
      ///   String representation
      /// </summary>
      public override string ToString()
      {
         // The value is written in the current culture's number format, then a space and the
         // unit's own ToString text.
         return CbwValue + " " + CbwUnit.ToString();
      }

      /// <summary>
      ///   Gets a cbw value entry from a string
      /// </summary>
      public static bool GetValueAndUnitFromString(string text, out double cbwValue, out ICombinedSIUnit cbwUnit, out bool isAuto)
      {
         // The outputs start as 0, the hertz unit and not auto. A false return for null or empty
         // text leaves them in that state.
         cbwValue = 0;
         cbwUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
         isAuto = false;
         if (string.IsNullOrEmpty(text))
         {
            return false;
         }
         // The text splits only at its first space into at most two parts. For example, "12.5 kHz"
         // gives "12.5" and "kHz", and any later spaces stay in the unit part.
         string[] strings = text.Split(new[] { ' ' }, 2);
         if (strings.Length != 2)
         {
            // Text without a space is valid only if it equals the localized auto text. In that
            // case it returns true with isAuto set, value 0 and the hertz unit.
            if (text != LanguagePicker.Instance.GetValueForID("ID_AutoCBW"))
            {
               return false;
            }
            isAuto = true;
            return true;
         }
         // double.TryParse reads the number in the current culture and sets cbwValue to 0 on
         // failure.
         if (!double.TryParse(strings[0], out cbwValue))
         {
            return false;
         }

         cbwUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnitFromString(strings[1]);
         // An unknown unit string leaves cbwUnit null when the method returns false.
         if (null == cbwUnit)
         {
            return false;
         }
         return true;
      }
   }
}
