using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable
{
    /// <summary>
    /// Orders cable calibration points by calibration value. Cables know only the dB unit, so the
    /// values are compared as they are.
    /// </summary>
    public class CableCalibrationPointEntryComparer<T> where T : ICableCalibrationPointEntry
    {
        public static int CompareCalValues(T x, T y)
        {
            // Null entries sort before any non-null entry.
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }
                return -1;
            }
            if (y == null)
            {
                return 1;
            }

            return x.CalValue.CompareTo(y.CalValue);
        }
    }
}
