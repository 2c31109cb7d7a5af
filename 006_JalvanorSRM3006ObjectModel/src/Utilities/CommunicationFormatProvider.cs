/*
 * Provides fixed number and date formats for text exchanged with the device, so parsing and
 * formatting do not depend on the machine's regional settings. Each property access builds a new
 * culture object, so changes made by a caller never carry over to later calls.
 */
using System.Globalization;

namespace Jalvanor.SRM3006.ObjectModel.Utilities
{
    static class CommunicationFormatProvider
    {
        public static System.IFormatProvider NumberFormatProvider
        {
            get
            {
                // useUserOverride is false, so user changes to the en-US settings are ignored. The
                // decimal separator is then set to '.' and the group separator to ','.
                CultureInfo ci = new CultureInfo("en-US", false);
                ci.NumberFormat.NumberDecimalSeparator = ".";
                ci.NumberFormat.NumberGroupSeparator = ",";
                return ci.NumberFormat;
            }
        }

        public static System.IFormatProvider DateFormatProvider
        {
            get
            {
                CultureInfo ci = new CultureInfo("en-US", false);
                ci.DateTimeFormat.DateSeparator = ".";
                ci.DateTimeFormat.FullDateTimePattern = "dd.MM.yy";
                ci.DateTimeFormat.ShortDatePattern = "dd.MM.yy";
                ci.DateTimeFormat.TimeSeparator = ":";
                ci.DateTimeFormat.ShortTimePattern = "HH:mm:ss";
                ci.DateTimeFormat.LongTimePattern = "HH:mm:ss";
                return ci.DateTimeFormat;
            }
        }

        public static NumberStyles NumberStyle
        {
            // Thousands separators are not included, so "1,000" fails to parse, while "1.5E3"
            // gives 1500 and "(2.5)" gives -2.5.
            get { return NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowParentheses | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent; }
        }
    }
}
