/*
 * Converts between measurement-routine settings and the localized strings shown in grid cells, and
 * between second counts and hh:mm:ss text. Enum-to-string methods look up a language ID per value.
 * The matching string-to-enum methods compare the given text against those same lookups, so a
 * round trip works only while the language stays unchanged. The list methods build the selectable
 * choices by running each enum value through the enum-to-string method. The setup-name methods
 * read the setups of the library that owns a given routine.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.Configuration.LibraryBaseHelper;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Configuration.ViewHelper
{
    class MeasurementViewHelper
    {
        #region auto next step

        /// <summary>
        /// Values other than Off and On map to an empty string.
        /// </summary>
        internal static string GetAutoNextStepString(ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.AutoNextSteps autoNextStop)
        {
            switch (autoNextStop)
            {
                case ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.AutoNextSteps.Off:
                    {
                        return LanguagePicker.Instance.GetValueForID("ID_MeasurementAutomaticStepOFF");
                    }
                case ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.AutoNextSteps.On:
                    {
                        return LanguagePicker.Instance.GetValueForID("ID_MeasurementAutomaticStepON");
                    }
                default:
                    {
                        return string.Empty;
                    }
            }

        } // GetAutoNextStepString

        /// <summary>
        /// This reverses GetAutoNextStepString: the text must equal one of the two localized
        /// strings exactly, since == on strings is a case-sensitive ordinal comparison. Any other
        /// text throws ArgumentException.
        /// </summary>
        internal static ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.AutoNextSteps GetAutoNextStepOutOfString(string autonextStepString)
        {
            if (LanguagePicker.Instance.GetValueForID("ID_MeasurementAutomaticStepOFF") == autonextStepString)
            {
                return ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.AutoNextSteps.Off;
            }
            else if (LanguagePicker.Instance.GetValueForID("ID_MeasurementAutomaticStepON") == autonextStepString)
            {
                return ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.AutoNextSteps.On;
            }
            else
            {
                throw new ArgumentException("The AutoNextStep is not use in the CellValue Event");
            }
        } // GetAutoNextStepOutOfString

        #endregion auto next step

        #region storing condition

        /// <summary>
        /// NoOfRuns, Time and User each have a language ID; any other value gives an empty string.
        /// </summary>
        internal static string GetStoringConditionString(ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.StoringConditions condition)
        {
            switch (condition)
            {
                case StoringConditions.NoOfRuns:
                    {
                        return LanguagePicker.Instance.GetValueForID("ID_MeasurementStoringConditionNOofRuns");
                    }
                case StoringConditions.Time:
                    {
                        return LanguagePicker.Instance.GetValueForID("ID_MeasurementStoringConditionTime");
                    }
                case StoringConditions.User:
                    {
                        return LanguagePicker.Instance.GetValueForID("ID_MeasurementStoringConditionUser");
                    }
                default:
                    {
                        return string.Empty;
                    }
            }
        } // GetStoringConditionString

        /// <summary>
        /// Checks the localized texts in the order NoOfRuns, Time, User and returns the first
        /// match. If two IDs translated to the same text, the earlier one would win. Unmatched text
        /// throws ArgumentException.
        /// </summary>
        internal static ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.StoringConditions GetStoringConditionOutOfString(string conditionString)
        {
            if (LanguagePicker.Instance.GetValueForID("ID_MeasurementStoringConditionNOofRuns") == conditionString)
            {
                return ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.StoringConditions.NoOfRuns;
            }
            else if (LanguagePicker.Instance.GetValueForID("ID_MeasurementStoringConditionTime") == conditionString)
            {
                return ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.StoringConditions.Time;
            }
            else if (LanguagePicker.Instance.GetValueForID("ID_MeasurementStoringConditionUser") == conditionString)
            {
                return ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.StoringConditions.User;
            }
            else
            {
                throw new ArgumentException("The StoringCondition is not use in the CellValue Event");
            }
        } // GetStoringConditionOutOfString

        /// <summary>
        /// Adds one entry per value in the order Enum.GetValues returns them, which is sorted by
        /// underlying value. The resulting choices can be mapped back by
        /// GetStoringConditionOutOfString.
        /// </summary>
        internal static List<string> GetAvailableStoringConditionStrings()
        {
            List<string> ret = new List<string>();
            foreach (ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.StoringConditions condition in Enum.GetValues(typeof(ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.StoringConditions)))
            {
                ret.Add(MeasurementViewHelper.GetStoringConditionString(condition));
            }
            return ret;
        } // GetAvailableStoringConditionStrings

        #endregion storing condition

        #region setup names

        /// <summary>
        /// Returns all available setup names of the current library.
        /// </summary>
        /// <returns>The names.</returns>
        internal static string[] GetAvailableSetupNames(IMeasurementRoutine routine)
        {
            // Returns null, not an empty array, when no library is found for the routine;
            // otherwise it returns one name per setup, in the library's order.
            ILibraryBase useLibrary = CategoryPresenterHelper.GetLibraryBase<IMeasurementRoutine>(routine);
            if (useLibrary == null)
            {
                return null;
            }
            int arCount = useLibrary.Setups.Count;
            string[] ret = new string[arCount];
            for (int i = 0; i < arCount; i++)
            {
                ret[i] = useLibrary.Setups[i].LongName;
            }
            return ret;
        }

        /// <summary>
        /// Returns all available setup names of the current library without the excluded start mode.
        /// </summary>
        /// <returns>The names.</returns>
        internal static List<string> GetAvailableSetupNamesWithoutDirectionSetups(IMeasurementRoutine routine)
        {
            ILibraryBase useLibrary = CategoryPresenterHelper.GetLibraryBase<IMeasurementRoutine>(routine);
            if (useLibrary == null)
            {
                return null;
            }
            List<string> ret = new List<string>();
            // Setups whose StartMode is Spectrum are left out. As with GetAvailableSetupNames, the
            // method returns null when no library is found.
            for (int i = 0; i < useLibrary.Setups.Count; i++)
            {
                if (useLibrary.Setups[i].StartMode != StartModes.Spectrum)
                {
                    ret.Add(useLibrary.Setups[i].LongName);
                }
            }
            return ret;
        }

        #endregion setup names

        #region auto next step strings

        /// <summary>
        /// Returns the display strings of all auto next step values.
        /// </summary>
        /// <returns>The strings.</returns>
        internal static List<string> GetAvailableAutoNextStepStrings()
        {
            List<string> ret = new List<string>();
            // Follows the same pattern as GetAvailableStoringConditionStrings. A value without a
            // case in GetAutoNextStepString would add an empty entry.
            foreach (ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.AutoNextSteps ans in Enum.GetValues(typeof(ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.AutoNextSteps)))
            {
                ret.Add(MeasurementViewHelper.GetAutoNextStepString(ans));
            }

            return ret;
        } // GetAvailableAutoNextStepStrings

        #endregion auto next step strings

        #region Measure time convert

        public static string ConvertMeasureTimeToMaskedString(long sec)
        {
            // Zero takes the shortcut to 00:00:00. Otherwise the seconds are split into hours,
            // minutes and seconds. For example, 3725 gives 1 h, (3725 - 3600) / 60 = 2 min and
            // 3725 - 3600 - 120 = 5 s, formatted as 01:02:05.
            if (sec != 0)
            {

                long hours = sec / 3600;
                long minutes = (sec - hours * 3600) / 60;
                long seconds = sec - hours * 3600 - minutes * 60;

                // Hours are capped at 99 so the hour field stays two digits. Minutes and seconds
                // still come from the full value, so 360125 s (100 h 2 min 5 s) shows as 99:02:05.
                if (hours > 99)
                {
                    hours = 99;
                }

                string strHours = hours.ToString();
                string strMinutes = minutes.ToString();
                string strSeconds = seconds.ToString();

                // Single-digit parts get a leading zero to fill the hh:mm:ss mask.
                if (strHours.Length == 1)
                {
                    strHours = "0" + strHours;
                }
                if (strMinutes.Length == 1)
                {
                    strMinutes = "0" + strMinutes;
                }
                if (strSeconds.Length == 1)
                {
                    strSeconds = "0" + strSeconds;
                }

                return strHours + ":" + strMinutes + ":" + strSeconds;
            }
            else
            {
                return "00:00:00";
            }
        } // ConvertMeasureTimeToMaskedString

        public static bool ConvertMaskedStringToMeasureTime(string str, out long measureTime)
        {
            //"hh:mm:ss"

            measureTime = 0;

            // Only the 8-character hh:mm:ss shape is accepted, and a null string throws
            // NullReferenceException here. Parts are read from the fixed positions 0, 3 and 6; the
            // separator characters at positions 2 and 5 are not checked.
            if (str.Length != 8)
            {
                return false;
            }

            int hours;
            bool hoursSuccess = int.TryParse(str.Substring(0, 2), out hours);

            int minutes;
            bool minutesSuccess = int.TryParse(str.Substring(3, 2), out minutes);

            int seconds;
            bool secondsSuccess = int.TryParse(str.Substring(6, 2), out seconds);

            // All three parts must parse, otherwise the method returns false with measureTime left
            // at 0. The values are not range-checked: 01:02:05 gives 3600 + 120 + 5 = 3725, and
            // 00:75:00 gives 4500.
            if (hoursSuccess && minutesSuccess && secondsSuccess)
            {
                measureTime = Convert.ToInt64((hours * 3600) + (minutes * 60) + seconds);
                return true;
            }
            return false;
        } // ConvertMaskedStringToMeasureTime

        #endregion Measure time convert
    }
}
