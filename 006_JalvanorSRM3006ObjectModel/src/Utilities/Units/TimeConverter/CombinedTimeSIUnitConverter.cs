/*
 * Converts a value between two combined time SI units; as shown, Convert returns 0 for every
 * input.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.TimeConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.TimeConverter
{
    [Serializable]
    internal static class CombinedTimeSIUnitConverter
    {
        internal static double Convert(double value, ICombinedTimeSIUnit from, ICombinedTimeSIUnit to)
        {
            return 0;
        }
    }
}
