using System;
using System.Globalization;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Persistency.ImportLibraryBase
{
    /// <summary>
    /// Shared parsing helpers of the CSV import strategies: the column separator characters and
    /// numbers and dates written with the separators the user chose.
    /// </summary>
    internal static class ImportHelper
    {
        /// <summary>
        /// Date formats accepted in import files; the library files write dd.MM.yy.
        /// </summary>
        private static readonly string[] _dateFormats = { "dd.MM.yy", "dd.MM.yyyy", "d.M.yy", "d.M.yyyy" };

        /// <summary>
        /// Gives the character that splits the columns of a line. Returns false for an unknown
        /// separator.
        /// </summary>
        internal static bool SetCsvColumnSeperator(ColumnSeperator colSeperator, out char[] seperator)
        {
            switch (colSeperator)
            {
                case ColumnSeperator.Semicolon:
                    seperator = new[] { ';' };
                    return true;
                case ColumnSeperator.Comma:
                    seperator = new[] { ',' };
                    return true;
                case ColumnSeperator.Tab:
                    seperator = new[] { '\t' };
                    return true;
                default:
                    seperator = null;
                    return false;
            }
        }

        /// <summary>
        /// Parses a number written with the given decimal separator.
        /// </summary>
        internal static bool TryConvertToDouble(DecimalSeperator decSeperator, string text, out double value)
        {
            value = 0;
            if (text == null)
            {
                return false;
            }
            return double.TryParse(text.Trim(), NumberStyles.Float, GetNumberFormat(decSeperator), out value);
        }

        /// <summary>
        /// Parses a number written with the given decimal separator.
        /// </summary>
        internal static bool TryConvertToFloat(DecimalSeperator decSeperator, string text, out float value)
        {
            value = 0;
            if (text == null)
            {
                return false;
            }
            return float.TryParse(text.Trim(), NumberStyles.Float, GetNumberFormat(decSeperator), out value);
        }

        /// <summary>
        /// Parses a date as dd.MM.yy or dd.MM.yyyy.
        /// </summary>
        internal static bool TryConvertToDate(string text, out DateTime date)
        {
            date = DateTime.MinValue;
            if (text == null)
            {
                return false;
            }
            return DateTime.TryParseExact(text.Trim(), _dateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }

        private static NumberFormatInfo GetNumberFormat(DecimalSeperator decSeperator)
        {
            NumberFormatInfo format = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
            format.NumberDecimalSeparator = decSeperator == DecimalSeperator.Comma ? "," : ".";
            return format;
        }
    }
}
