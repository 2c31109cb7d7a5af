/*
 * Rescales a value between two SI-prefixed forms of the same unit. The unit types must match
 * exactly; otherwise, or if either side is null, the value is returned unchanged, as it is when
 * both prefixes have the same factor.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter
{
    [Serializable]
    internal static class CombinedSIUnitConverter
    {
        public static double Convert(double value, ICombinedSIUnit from, ICombinedSIUnit to)
        {
            if (from == null) return value;

            if (to == null) return value;

            if (from.Unit.GetType() != to.Unit.GetType())
            {
                return value;
            }

            var fromFactor = GetFactorFromPreafix(from.Praefix);
            var toFactor = GetFactorFromPreafix(to.Praefix);

            if (fromFactor == toFactor)
            {
                return value;
            }

            // Divides by the target factor and multiplies by the source factor. For example, 2.5
            // from Kilo to None gives 2.5 / 1 * 1000 = 2500, and 3 from Mega to Kilo gives 3 /
            // 1000 * 1000000 = 3000.
            var newValue = value / toFactor * fromFactor;

            return newValue;
        }

        /// <summary>
        /// Maps a prefix to its power of ten. An unlisted prefix counts as 1, like None, so
        /// converting to or from it applies only the other side's factor.
        /// </summary>
        private static double GetFactorFromPreafix(SIPraefix sIPraefix)
        {
            switch (sIPraefix)
            {
                case SIPraefix.Giga:
                    return Math.Pow(10, 9);
                case SIPraefix.Mega:
                    return Math.Pow(10, 6);
                case SIPraefix.Kilo:
                    return Math.Pow(10, 3);
                case SIPraefix.Hekto:
                    return Math.Pow(10, 2);
                case SIPraefix.Deka:
                    return Math.Pow(10, 1);
                case SIPraefix.None:
                    return 1;
                case SIPraefix.Dezi:
                    return Math.Pow(10, -1);
                case SIPraefix.Zenti:
                    return Math.Pow(10, -2);
                case SIPraefix.Milli:
                    return Math.Pow(10, -3);
                case SIPraefix.Mikro:
                    return Math.Pow(10, -6);
                default:
                    return 1;
            }
        }
    }
}
