/*
 * Supplies the formats for version-1 library text. Dates use two-digit day, month and year joined
 * by dots, with 24-hour times. Numbers use comma as decimal and dot as group separator. Each
 * property builds a fresh, non-user-overridden en-US object on every read, so changing one result
 * affects no other caller.
 */
using System.Globalization;

namespace Jalvanor.SRM3006.ObjectModel.Persistency.Lib_Konfig
{
    internal static class LibraryBaseVersion1FormatProviders
    {
        public static System.IFormatProvider DateFormatProvider
        {
            get
            {
                DateTimeFormatInfo dtFormatInfo = new CultureInfo("en-US", false).DateTimeFormat;
                dtFormatInfo.DateSeparator = ".";
                dtFormatInfo.FullDateTimePattern = "dd.MM.yy";
                dtFormatInfo.ShortDatePattern = "dd.MM.yy";
                dtFormatInfo.TimeSeparator = ":";
                dtFormatInfo.ShortTimePattern = "HH:mm:ss";
                dtFormatInfo.LongTimePattern = "HH:mm:ss";
                return dtFormatInfo;
            }
        }
        public static System.IFormatProvider NumberFormatProvider
        {
            get
            {
                NumberFormatInfo numberFormatInfo = new CultureInfo("en-US", false).NumberFormat;
                // Example: "1.234,5" parses as 1234.5, and 1234.5 formatted with "N1" gives
                // "1.234,5".
                numberFormatInfo.NumberDecimalSeparator = ",";
                numberFormatInfo.NumberGroupSeparator = ".";

                return numberFormatInfo;
            }
        }

        public static NumberStyles NumberStyle
        {
            get
            {
                // Allows signs, parentheses, thousands groups and exponents but no currency
                // symbol, so "(1.000,5)" parses as -1000.5.
                return NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign |
                    NumberStyles.AllowTrailingSign | NumberStyles.AllowParentheses | NumberStyles.AllowDecimalPoint | 
                    NumberStyles.AllowThousands | NumberStyles.AllowExponent;
            }
        }
    }
}
