using System;
using System.Globalization;
using System.Threading;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Common
{
    /// <summary>
    /// Provides methods for conversion between DateTime string representations of ODBC driver and device.
    /// </summary>
    public static class DateTimeConversions
    {
        public static DateTime ConvertDateTime(string input)
        {
            // Parses the sortable universal "u" pattern, e.g. "2000-01-02 03:04:05Z"; any other
            // layout throws FormatException.
            return DateTime.ParseExact(input, "u", Thread.CurrentThread.CurrentCulture);
        }

        public static string ConvertDateTime(DateTime input)
        {
            // en-US is fixed so the output separators do not depend on the user's culture.
            return input.ToString("u", new CultureInfo("en-US"));
        }
    }
}
