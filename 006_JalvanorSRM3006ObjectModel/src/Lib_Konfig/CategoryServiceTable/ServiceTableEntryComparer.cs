/*
 * Orders service table entries by their lower service frequency, converted to hertz so that
 * entries given in different units compare correctly. A null entry sorts before any non-null one.
 */
namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable
{
    using System.Collections.Generic;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

    /// <summary>
    /// Comparer class
    /// </summary>
    /// <typeparam name="T">IServiceTableEntry</typeparam>
    public class ServiceTableEntryComparer<T> where T : IServiceTableEntry
    {
        /// <summary>
        /// The compare frequency values.
        /// </summary>
        /// <param name="x">
        /// The x row.
        /// </param>
        /// <param name="y">
        /// The y row.
        /// </param>
        /// <returns>
        /// The compare result.
        /// </returns>
        public static int CompareFrequencyValues(T x, T y)
        {
            // Two null entries are equal, and a null x sorts before a non-null y.
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }

                return -1;
            }

            // A null y sorts after a non-null x.
            if (y == null)
            {
                return 1;
            }

            // Both lower frequencies are converted to hertz before comparing; for example, 1 kHz
            // against 500 Hz becomes 1000 against 500 and returns 1.
            var hertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(
                CombinedSIUnitKeys.Hertz);
            var xFrequency = SrmUnitConverter.Convert(
                x.ServiceFrequencyLow,
                x.UnitFrequencyLow,
                hertz);
            var yFrequency = SrmUnitConverter.Convert(
                y.ServiceFrequencyLow,
                y.UnitFrequencyLow,
                hertz);
            // Only exact equality of the converted doubles returns 0; any difference, however
            // small, decides the order.
            if (xFrequency == yFrequency)
            {
                return 0;
            }
            else if (xFrequency > yFrequency)
            {
                return 1;
            }

            return -1;
        }
    }
}
