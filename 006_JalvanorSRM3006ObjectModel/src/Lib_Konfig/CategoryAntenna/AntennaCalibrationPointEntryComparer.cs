/*
 * Orders antenna calibration points by their calibration value after converting both values into
 * the one unit given to the constructor. Null entries sort before non-null ones. Each entry's
 * frequency is first converted to megahertz, and that frequency is passed to the calibration-value
 * conversion.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna
{
    public class AntennaCalibrationPointEntryComparer<T, U> where T : IAntennaCalibrationPointEntry
     where U : class, IUnitAntennaFactor
    {
        /// <summary>
        /// Target unit for both calibration values; the comparer keeps it for its whole lifetime.
        /// </summary>
        private readonly IUnitAntennaFactor _selectedUnit;

        public AntennaCalibrationPointEntryComparer(U selectedUnit)
        {
            _selectedUnit = selectedUnit;
        }

        /// <summary>
        /// Has the Comparison&lt;T&gt; shape, so it can be passed to List&lt;T&gt;.Sort; for
        /// example, if x converts to 12.5 and y to 10.0, the result is 1.
        /// </summary>
        public int CompareCalValues(T x, T y)
        {
            if (x == null)
            {
                if (y == null)
                {
                    // If x is null and y is null, they're 
                    // equal. 
                    return 0;
                }
                // If x is null and y is not null, y
                // is greater. 
                return -1;
            }
            // If x is not null and y is null, x is greater.
            if (y == null)
            {
                return 1;
            }

            IUnitAntennaFactor selectedUnit = _selectedUnit;
            var hzUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
            double valueX = SrmUnitConverter.Convert(x.Frequency, x.FrequencyUnit, hzUnit);
            double valueY = SrmUnitConverter.Convert(y.Frequency, y.FrequencyUnit, hzUnit);

            // The four-argument overload takes the megahertz frequency alongside the value and its
            // source unit.
            double valueXSelectedUnit = SrmUnitConverter.Convert((double)x.CalValue, valueX, x.AntennaFactorUnit, selectedUnit);
            double valueYSelectedUnit = SrmUnitConverter.Convert((double)y.CalValue, valueY, y.AntennaFactorUnit, selectedUnit);

            // Exact double equality; values that differ only by rounding from the conversion still
            // order as unequal.
            if (valueXSelectedUnit == valueYSelectedUnit) return 0;
            if (valueXSelectedUnit > valueYSelectedUnit) return 1;
            return -1;        
        }
    }
}
