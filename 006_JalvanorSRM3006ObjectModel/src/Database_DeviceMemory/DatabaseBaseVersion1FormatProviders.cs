using System;
using System.Globalization;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
    /// <summary>
    /// Klasse mit der die Einstellungen für 
    /// Format- und Style-Provider zentral zur Verfügung 
    /// gestellt werden.
    /// </summary>
    static class DatabaseBaseVersion1FormatProviders
    {
        /// <summary>
        /// Liefert den NumberFormat für Decimal-Zahl-Conversions.
        /// </summary>
        public static IFormatProvider NumberFormatProvider
        {
            get
            {
                // A fresh CultureInfo is built on each access, so changing the returned format
                // cannot affect other callers. The decimal separator is a comma and the group
                // separator is a dot. Example: "1,5" parses as 1.5.
                CultureInfo provider = new CultureInfo("en-US", false);
                provider.NumberFormat.NumberDecimalSeparator = ",";
                provider.NumberFormat.NumberGroupSeparator = ".";
                return provider.NumberFormat;
            }
        }
        /// <summary>
        /// Liefert den NumberStyle für Decimal-Zahl-Conversions.
        /// </summary>
        public static NumberStyles NumberStyle
        {
            get
            {
                // AllowThousands is not set, so a group separator is rejected: "1.000,5" fails to
                // parse.
                return NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign |
                    NumberStyles.AllowTrailingSign | NumberStyles.AllowParentheses | NumberStyles.AllowDecimalPoint;
            }
        }
    }
}
