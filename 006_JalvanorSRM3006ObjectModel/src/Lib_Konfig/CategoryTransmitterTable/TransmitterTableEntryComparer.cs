namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable {
	using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
	using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
	using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces;

	/// <summary>
	/// Compares transmitter table entries
	/// </summary>
	/// <typeparam name="T">type, which implements the <c>ITransmitterTableEntry</c> interface</typeparam>
	public class TransmitterTableEntryComparer<T> where T : ITransmitterTableEntry {

		/// <summary>
		/// Compares the center frequency values.
		/// </summary>
		/// <param name="x">The first value to be compared.</param>
		/// <param name="y">The second compare value.</param>
		/// <returns>Returns 0 if x and y are equal, 1 if x is greater, otherwise -1.</returns>
		public static int CompareFrequencyValues(T x, T y) {
			// Null entries sort before all non-null ones, and two nulls are equal.
			if (x == null) {
				if (y == null) {
					// e.g. both are nulls, so they are same
					return 0;
				}

				// x is null and y is valid, y is greater
				return -1;
			}

			// x is valid and y is null, so that x is greater.
			if (y == null) {
				return 1;
			}

			// Both frequencies are converted to hertz first, so entries in different units order
			// by their real frequency, e.g. 1 GHz sorts after 900 MHz.
			ICombinedSIUnit unitToCompare = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
			double centerFrequencyToCompareX = SrmUnitConverter.Convert(x.TransmitterCenterFrequency, x.UnitCenterFrequency, unitToCompare);
			double centerFrequencyToCompareY = SrmUnitConverter.Convert(y.TransmitterCenterFrequency, y.UnitCenterFrequency, unitToCompare);

			// Exact double comparison: values that differ only by rounding in the conversion count
			// as different.
			if (centerFrequencyToCompareX == centerFrequencyToCompareY) {
				return 0;
			}

			if (centerFrequencyToCompareX > centerFrequencyToCompareY) {
				return 1;
			}

			return -1;
		}
	}
}
