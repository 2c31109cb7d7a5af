/*
 * Parses doubles, floats and dates from text with fixed formatting rules built on an en-US
 * culture, so the machine's regional settings do not affect the result. Number parsing lets the
 * caller choose a dot or a comma as the decimal separator and uses "/" as the group separator.
 * Date parsing reports failure through its bool return instead of throwing.
 */
using System;
using System.Globalization;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.StringToNumberConverter
{
    internal class StrToNoConverter
    {
        /// <summary>
        /// The private constructor means the class is used only through its static methods.
        /// </summary>
        private StrToNoConverter()
        {
        }

        public static bool GetDoubleValue(string numberString, DecSeperator decSeperator, out double number)
        {
            IFormatProvider formatProvider = GetFormatProvider(decSeperator);
            return Double.TryParse(numberString, GetNumberStyle(), formatProvider, out number);
        }

        public static bool GetFloatValue(string numberString, DecSeperator decSeperator, out float number)
        {
            IFormatProvider formatProvider = GetFormatProvider(decSeperator);
            return Single.TryParse(numberString, GetNumberStyle(), formatProvider, out number);
        }

        private static NumberStyles GetNumberStyle()
        {
            // Allows blanks at either end, a sign in front or behind, a decimal point, group
            // separators and an exponent. For example, "5-" parses as -5 and "1.5e3" parses as
            // 1500 when the separator is Dot.
            return NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign |
                   NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint |
                   NumberStyles.AllowThousands | NumberStyles.AllowExponent;
               
        }

        private static IFormatProvider GetFormatProvider(DecSeperator seperator)
        {
            // The false argument ignores user overrides of en-US. A new CultureInfo instance is
            // writable, so its NumberFormat can be changed below.
            var culture = new CultureInfo("en-US", false);
            NumberFormatInfo numberFormat = culture.NumberFormat;
            numberFormat.NumberDecimalSeparator = seperator == DecSeperator.Dot ? "." : ",";
            // With "/" as the group separator and a Comma decimal separator, "1/234,5" parses as
            // 1234.5.
            numberFormat.NumberGroupSeparator = "/";
            numberFormat.NegativeSign = "-";
            numberFormat.PositiveSign = "+";
            return numberFormat;
        }

        private static IFormatProvider GetDateFormatProvider()
        {
            // Day-first, dot-separated dates with two-digit years and 24-hour times.
            var culture = new CultureInfo("en-US", false);
            DateTimeFormatInfo dateFormat = culture.DateTimeFormat;
            dateFormat.DateSeparator = ".";
            dateFormat.FullDateTimePattern = "dd.MM.yy";
            dateFormat.ShortDatePattern = "dd.MM.yy";
            dateFormat.TimeSeparator = ":";
            dateFormat.ShortTimePattern = "HH:mm:ss";
            dateFormat.LongTimePattern = "HH:mm:ss";
            return dateFormat;
        }

        /// <summary>
        /// Any exception during parsing gives false, and date then keeps the default DateTime set
        /// on the first line.
        /// </summary>
        public static bool GetDateValue(string dateString, out DateTime date)
        {
            date = new DateTime();
            try
            {
                IFormatProvider formatProvider = GetDateFormatProvider();
                date = Convert.ToDateTime(dateString, formatProvider);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
