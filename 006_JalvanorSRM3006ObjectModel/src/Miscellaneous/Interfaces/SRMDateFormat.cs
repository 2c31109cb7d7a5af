/*
 * Order of month, day and year for a date format.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces
{
    [Serializable]
    public enum SRMDateFormat { MonthDayYear, DayMonthYear, YearMonthDay }
}
