/*
 * Clock format choice: twelve-hour first, then twenty-four-hour.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces
{
    [Serializable]
    public enum TimeFormat { TwelveHours, TwentyFourHours }
}
