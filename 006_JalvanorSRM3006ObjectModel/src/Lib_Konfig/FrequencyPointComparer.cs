using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig
{
    /// <summary>
    /// Comparison methods for sorting frequency points. Every frequency is converted to Hz before
    /// comparing, so entries in different units sort by their real frequency. Null entries sort
    /// before every non-null entry.
    /// </summary>
    /// <typeparam name="T">The entry type of the list to sort.</typeparam>
    public static class FrequencyPointComparer<T>
    {
        #region Frequency points

        /// <summary>
        /// Ascending by frequency.
        /// </summary>
        public static int CompareIFrequencyPoints(IFrequencyPointEntry x, IFrequencyPointEntry y)
        {
            int nullResult;
            if (CompareNull(x, y, out nullResult))
            {
                return nullResult;
            }
            return CompareFrequencies(x.Frequency, x.FrequencyUnit, y.Frequency, y.FrequencyUnit);
        }

        /// <summary>
        /// Descending by frequency.
        /// </summary>
        public static int CompareIFrequencyPointsDescending(IFrequencyPointEntry x, IFrequencyPointEntry y)
        {
            return CompareIFrequencyPoints(y, x);
        }

        /// <summary>
        /// Ascending by stop frequency of the field points.
        /// </summary>
        public static int CompareIFrequencyPointsByStopFrequency(IFieldPointEntry x, IFieldPointEntry y)
        {
            return CompareIStandardTableFrequencyPointsUpper(x, y);
        }

        #endregion

        #region Standard tables

        /// <summary>
        /// Ascending by start frequency.
        /// </summary>
        public static int CompareIStandardTableFrequencyPointsLower(IFieldPointEntry x, IFieldPointEntry y)
        {
            int nullResult;
            if (CompareNull(x, y, out nullResult))
            {
                return nullResult;
            }
            return CompareFrequencies(x.StartFrequency, x.StartFrequencyUnit, y.StartFrequency, y.StartFrequencyUnit);
        }

        /// <summary>
        /// Descending by start frequency.
        /// </summary>
        public static int CompareIStandardTableFrequencyPointsLowerDescending(IFieldPointEntry x, IFieldPointEntry y)
        {
            return CompareIStandardTableFrequencyPointsLower(y, x);
        }

        /// <summary>
        /// Ascending by stop frequency.
        /// </summary>
        public static int CompareIStandardTableFrequencyPointsUpper(IFieldPointEntry x, IFieldPointEntry y)
        {
            int nullResult;
            if (CompareNull(x, y, out nullResult))
            {
                return nullResult;
            }
            return CompareFrequencies(x.StopFrequency, x.StopFrequencyUnit, y.StopFrequency, y.StopFrequencyUnit);
        }

        /// <summary>
        /// Descending by stop frequency.
        /// </summary>
        public static int CompareIStandardTableFrequencyPointsUpperDescending(IFieldPointEntry x, IFieldPointEntry y)
        {
            return CompareIStandardTableFrequencyPointsUpper(y, x);
        }

        #endregion

        #region Service tables

        /// <summary>
        /// Ascending by the lower frequency of the services.
        /// </summary>
        public static int CompareIServiceTableFrequencyPointsLower(IServiceTableEntry x, IServiceTableEntry y)
        {
            int nullResult;
            if (CompareNull(x, y, out nullResult))
            {
                return nullResult;
            }
            return CompareFrequencies(x.ServiceFrequencyLow, x.UnitFrequencyLow, y.ServiceFrequencyLow, y.UnitFrequencyLow);
        }

        /// <summary>
        /// Descending by the lower frequency of the services.
        /// </summary>
        public static int CompareIServiceTableFrequencyPointsLowerDescending(IServiceTableEntry x, IServiceTableEntry y)
        {
            return CompareIServiceTableFrequencyPointsLower(y, x);
        }

        /// <summary>
        /// Ascending by the upper frequency of the services.
        /// </summary>
        public static int CompareIServiceTableFrequencyPointsUpper(IServiceTableEntry x, IServiceTableEntry y)
        {
            int nullResult;
            if (CompareNull(x, y, out nullResult))
            {
                return nullResult;
            }
            return CompareFrequencies(x.ServiceFrequencyHigh, x.UnitFrequencyHigh, y.ServiceFrequencyHigh, y.UnitFrequencyHigh);
        }

        /// <summary>
        /// Descending by the upper frequency of the services.
        /// </summary>
        public static int CompareIServiceTableFrequencyPointsUpperDescending(IServiceTableEntry x, IServiceTableEntry y)
        {
            return CompareIServiceTableFrequencyPointsUpper(y, x);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Returns true when x or y is null and sets the result: two nulls are equal, a null is
        /// smaller than any entry.
        /// </summary>
        private static bool CompareNull(object x, object y, out int result)
        {
            result = 0;
            if (x == null)
            {
                result = (y == null) ? 0 : -1;
                return true;
            }
            if (y == null)
            {
                result = 1;
                return true;
            }
            return false;
        }

        private static int CompareFrequencies(double xValue, ICombinedSIUnit xUnit, double yValue, ICombinedSIUnit yUnit)
        {
            ICombinedSIUnit hertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            double xHertz = SrmUnitConverter.Convert(xValue, xUnit, hertz);
            double yHertz = SrmUnitConverter.Convert(yValue, yUnit, hertz);
            return xHertz.CompareTo(yHertz);
        }

        #endregion
    }
}
