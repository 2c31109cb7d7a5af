/*
 * Gathers the object model's unit conversion and unit display behind one static entry point. Each
 * Convert overload is chosen by the static interface type of its unit arguments and returns the
 * result of the matching specialised converter unchanged. FormatFrequency first brings a value to
 * Hertz to pick a scale (Hertz, KiloHertz, MegaHertz or GigaHertz), then rescales the original
 * value and formats it with space-grouped digits plus the unit text. FormatSrmUnit maps an SRMUnit
 * value to display text, usually by asking UnitFlyweightFactory for the matching unit object.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ActivityUnit;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ActivityUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.SoundLevelUnit;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.SoundLevelUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.TimeConverter;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.TimeConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units
{
    [Serializable]
    public static class SrmUnitConverter
    {
        /// <summary>
        /// Equals 10/ln 10, about 4.343. It turns a natural logarithm into decibels, since
        /// 10·log10(x) = kdB·ln(x).
        /// </summary>
        internal static readonly double kdB = 10.0 / Math.Log(10);

        /// <summary>
        /// The frequency in megahertz is passed through to the antenna factor converter along with
        /// the value.
        /// </summary>
        public static double Convert(double value, double megaHertzValue,
            IUnitAntennaFactor from, IUnitAntennaFactor to)
        {
            return AntennaFactorConverter.AntennaFactorConverter.Convert(value, megaHertzValue, from, to);
        }

        /// <summary>
        /// The single-unit overloads give only the target unit. The converter behind each one
        /// decides what the source unit is.
        /// </summary>
        public static double Convert(double value, ILevelUnit to)
        {
            return LevelUnitConverter.LevelUnitConverter.Convert(value, to);
        }

        public static double Convert(double value, ILevelUnit from, ILevelUnit to)
        {
            return LevelUnitConverter.LevelUnitConverter.Convert(value, from, to);
        }

        public static double Convert(double value, ICombinedSIUnit from, ICombinedSIUnit to)
        {
            return CombinedSIUnitConverter.CombinedSIUnitConverter.Convert(value, from, to);
        }

        public static double Convert(double value, ICombinedTimeSIUnit from, ICombinedTimeSIUnit to)
        {
            return CombinedTimeSIUnitConverter.Convert(value, from, to);
        }

        public static double Convert(double value,
            IUnitCableAttenuationFactor from, IUnitCableAttenuationFactor to)
        {
            return CableAttenuationFactorConverter.Convert(value, from, to);
        }

        public static double Convert(double value,
            IUnitExternalDeviceAttenuationFactor from, IUnitExternalDeviceAttenuationFactor to)
        {
            return ExternalDeviceAttenuationFactorConverter.Convert(value, from, to);
        }

        public static double Convert(double value, IActivityUnit to)
        {
            return ActivityUnitConverter.Convert(value, to);
        }

        public static double Convert(double value, IActivityUnit from, IActivityUnit to)
        {
            return ActivityUnitConverter.Convert(value, from, to);
        }

        public static double Convert(double value, ISoundLevelUnit to)
        {
            return SoundLevelConverter.Convert(value, to);
        }

        public static double Convert(double value, ISoundLevelUnit from, ISoundLevelUnit to)
        {
            return SoundLevelConverter.Convert(value, from, to);
        }

        /// <summary>
        /// Treats the value as Hertz.
        /// </summary>
        public static string FormatFrequency(double value)
        {
            return FormatFrequency(value, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz));
        }

        public static string FormatFrequency(double value, ICombinedSIUnit unit)
        {
            return FormatFrequency(value, unit, false);
        }

        /// <summary>
        /// Example: 2 400 000 000 Hz meets the GigaHertz threshold and becomes 2.4. Formatted with
        /// "0.### ### ###", that is "2.4"; the fixed pattern gives "2.400 000 000". Another
        /// example: 1 234 567 Hz becomes 1.234567 MegaHertz and formats as "1.234 567".
        /// </summary>
        private static string FormatFrequency(double value, ICombinedSIUnit unit,
            bool fixedFormat)
        {
            ICombinedSIUnit newUnit;
            double convertedValue;
            var lStrFormat = "";
            // This is a reference comparison. It relies on the flyweight factory returning the
            // same Hertz object on each call, so a Hertz unit skips the conversion.
            if (unit != UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz))
            {
                convertedValue = Convert(value, unit,
                    UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz));
            }
            else
            {
                convertedValue = value;
            }

            // The thresholds test the Hertz value. The chosen branch then converts the original
            // value from its original unit, not from convertedValue.
            if (convertedValue >= Math.Pow(10, 9))
            {
                convertedValue = Convert(value, unit,
                    UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.GigaHertz));
                newUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.GigaHertz);
                if (fixedFormat)
                {
                    lStrFormat = "0.000 000 000";
                }
                else
                {
                    // Spaces in these custom patterns are literal characters, which group the
                    // decimal digits in threes. Unused # positions emit no digit.
                    lStrFormat = "0.### ### ###";
                }
            }
            else if (convertedValue >= Math.Pow(10, 6))
            {
                convertedValue = Convert(value, unit,
                    UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz));
                newUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
                if (fixedFormat)
                {
                    lStrFormat = "# ##0.000 000";
                }
                else
                {
                    lStrFormat = "# ##0.### ###";
                }
            }
            else if (convertedValue >= Math.Pow(10, 3))
            {
                convertedValue = Convert(value, unit,
                    UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz));
                newUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz);
                if (fixedFormat)
                {
                    lStrFormat = "# ### ##0.000";
                }
                else
                {
                    lStrFormat = "# ### ##0.###";
                }
            }
            else
            {
                // Values below 1000 Hz, including zero and all negative values, keep their Hertz
                // value.
                newUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
                if (fixedFormat)
                {
                    // The fixed Hertz pattern has no fractional digits, so it rounds to whole
                    // Hertz.
                    lStrFormat = "# ### ### ##0.";
                }
                else
                {
                    lStrFormat = "# ### ### ##0.###";
                }
            }
            // ToString(format) uses the current culture's decimal separator. Trim removes blanks
            // left at either end when # positions stay empty.
            return convertedValue.ToString(lStrFormat).Trim() + " " + newUnit.ToString();
        }

        /// <summary>
        /// Most cases take the text from the unit object that UnitFlyweightFactory returns for the
        /// matching key.
        /// </summary>
        public static string FormatSrmUnit(SRMUnit unit)
        {
            var ret = string.Empty;

            switch (unit)
            {
                case SRMUnit.A:
                    ret = UnitFlyweightFactory.Instance.GetSoundLevelUnit(SoundLevelUnitKeys.A).ToString();
                    break;
                case SRMUnit.dBA:
                    ret =
                        UnitFlyweightFactory.Instance.GetSoundLevelUnit(SoundLevelUnitKeys.DezibelA).ToString();
                    break;
                case SRMUnit.A_Per_m:
                    ret = UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.AmperePerMeter).ToString();
                    break;
                case SRMUnit.dBA_per_m:
                    ret =
                        UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.DezibelAmperePerMeter).ToString();
                    break;
                case SRMUnit.dBm:
                    ret =
                        UnitFlyweightFactory.Instance.GetActivityUnit(ActivityUnitKeys.DezibelMilliwatt).ToString();
                    break;
                case SRMUnit.dBmV:
                    ret =
                        UnitFlyweightFactory.Instance.GetActivityUnit(ActivityUnitKeys.DezibelMilliVolt).ToString();
                    break;
                case SRMUnit.dBmV_Per_m:
                    ret =
                        UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.DezibelMilliWattVoltPerMeter).
                            ToString();
                    break;
                case SRMUnit.dBuV_Per_m:
                    ret =
                        UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.DezibelMicroWattVoltPerMeter).
                            ToString();
                    break;
                case SRMUnit.dBuV:
                    ret =
                        UnitFlyweightFactory.Instance.GetActivityUnit(ActivityUnitKeys.DezibelMicroVolt).ToString();
                    break;
                case SRMUnit.dBV:
                    ret =
                        UnitFlyweightFactory.Instance.GetActivityUnit(ActivityUnitKeys.DezibelVolt).ToString();
                    break;

                case SRMUnit.dbV_Per_m:
                    ret = UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.DezibelVoltPerMeter).ToString();
                    break;
                case SRMUnit.Percent:
                    // Percent has no unit object, so its text is a literal.
                    ret = "%";
                    break;
                case SRMUnit.V_Per_m:
                    ret = UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.VoltPerMeter).ToString();
                    break;
                case SRMUnit.W_par_Squarecm:
                    ret = UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.WattPerSquareCentimeter).ToString();
                    break;
                case SRMUnit.W_Per_Squarem:
                    ret =
                        UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.UnitWattPerSquareMeter).ToString();
                    break;
                default:
                    // An SRMUnit without a case shows its enum member name.
                    ret = unit.ToString();
                    break;
            }

            return ret;
        }
    }
}
