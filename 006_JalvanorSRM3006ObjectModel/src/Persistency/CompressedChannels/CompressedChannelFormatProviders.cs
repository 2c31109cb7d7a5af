/*
 * Supplies the number format and the parse styles for compressed channel data. The format is built
 * anew on each call from an en-US culture without user overrides, with comma as the decimal
 * separator and period as the thousands separator.
 */
using System;
using System.Globalization;

namespace Jalvanor.SRM3006.ObjectModel.Persistency.CompressedChannels
{
    internal static class CompressedChannelFormatProviders
    {
        public static IFormatProvider NumberFormatProvider
        {
            get
            {
                var info = new CultureInfo("en-US", false);
                info.NumberFormat.NumberDecimalSeparator = ",";
                info.NumberFormat.NumberGroupSeparator = ".";
                return info.NumberFormat;
            }
        }

        public static NumberStyles NumberStyle
        {
            get
            {
                // With this style and provider, "1.234,5" parses to 1234.5 and "(2,5)" parses to
                // -2.5.
                return NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowThousands |
                       NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowParentheses |
                       NumberStyles.AllowDecimalPoint;
            }
        }
    }
}
