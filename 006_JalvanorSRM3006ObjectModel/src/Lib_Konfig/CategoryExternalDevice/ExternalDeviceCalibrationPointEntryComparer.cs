using System;
using System.Collections.Generic;
using System.Text;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice
{
    /// <summary>
    /// Comparer for instances of IExternalDeviceCalibrationPointEntry
    /// </summary>
    public class ExternalDeviceCalibrationPointEntryComparer<T> where T : IExternalDeviceCalibrationPointEntry
    {      
        /// <summary>
        /// Compares two calibration point entries according to their calibration value
        /// </summary>
        /// <param name="x">first value to compare</param>
        /// <param name="y">second value to compare</param>
        /// <returns>0 if x equals y, 1 if x is higher than y, -1 otherwise</returns>
        public static int CompareCalValues(T x, T y)
        {
            ///// Null check
            // x NULL
            if (x == null)
            {
                // A null sorts before any entry, and two nulls compare equal.
                if (y == null)
                {
                    return 0;
                }
                return -1;
            }

            //  y NULL
            if (y == null)
            {
                return 1;
            }

            // Compare calvalue
            IUnitExternalDeviceAttenuationFactor dB = UnitFlyweightFactory.Instance.GetExternalDeviceAttenuationUnit(ExternalDeviceFactorUnitKeys.Dezibel);
            // Both values are converted to dB so that entries in different units are ordered by
            // their actual attenuation.
            double xdb = SrmUnitConverter.Convert(x.CalValue, x.CalUnit, dB);
            double ydb = SrmUnitConverter.Convert(y.CalValue, y.CalUnit, dB);

            // values equal?
            if (xdb == ydb)
            {   
                // The comparison is exact and has no tolerance for rounding in the conversion. NaN
                // is unequal to everything and falls through to return -1.
                return 0;
            }

            // x value higher?
            if (xdb > ydb)
            {
                return 1;
            }

            return -1;
        }
     }
}
