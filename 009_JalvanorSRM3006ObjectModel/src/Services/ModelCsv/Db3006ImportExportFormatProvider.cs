/*
 * Builds the formatting settings for CSV import and export, each from a fresh en-US culture that
 * ignores user overrides. The number format uses the chosen decimal separator with no group
 * separator. The column separator is returned as a string. The date-time culture uses
 * day.month.year and 24-hour patterns. Unknown enum values throw ArgumentException.
 */
using System;
using System.Globalization;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Services.ModelCsv
{
    internal static class Db3006ImportExportFormatProvider
    {

        /// <summary>
        /// Returns only the NumberFormatInfo. With Comma, 1234.5 in general format is written as
        /// "1234,5", and the empty group separator keeps thousands unsplit.
        /// </summary>
        internal static IFormatProvider CreateFormatProvider(DecimalSeperator sep)
        {
            var provider = new CultureInfo("en-US", false);
            if (sep == DecimalSeperator.Comma)
            {
                provider.NumberFormat.NumberDecimalSeparator = ",";
                provider.NumberFormat.NumberGroupSeparator = "";
                return (provider.NumberFormat);
            }
            else if (sep == DecimalSeperator.Digit)
            {
                provider.NumberFormat.NumberDecimalSeparator = ".";
                provider.NumberFormat.NumberGroupSeparator = "";
                return (provider.NumberFormat);
            }
            else { throw new ArgumentException("Decimal Separator not implemented"); }
        }

        internal static string GetSeperatorString(ColumnSeperator sep)
        {
            if (sep == ColumnSeperator.Comma)
            {
                return (",");
            }
            else if (sep == ColumnSeperator.Semicolon)
            {
                return (";");
            }
            else if (sep == ColumnSeperator.Tab)
            {
                return ("\t");
            }
            else { throw new ArgumentException("Seperator not implemented in Test"); }
        }

        /// <summary>
        /// Returns the whole culture, so that DateTime formatting picks up the changed short date
        /// and short time patterns.
        /// </summary>
        internal static IFormatProvider CreateDateTimeProvider()
        {
            var provider = new CultureInfo("en-US", false);
            provider.DateTimeFormat.DateSeparator = ".";
            provider.DateTimeFormat.TimeSeparator = ":";
            provider.DateTimeFormat.ShortDatePattern = "dd.MM.yy";
            provider.DateTimeFormat.ShortTimePattern = "HH:mm:ss";
            return (provider);
        }
    }
}
