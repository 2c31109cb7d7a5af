/*
 * Holds the averaging settings: a method that picks averaging by number or by time, plus a time
 * value and a count.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces
{
    /// <summary>
	/// interface for averaging method
	/// </summary>
	public interface IAveragingMethodTzm : ITryParsePattern
	{
		AvgMethod AvgMethod { get; }

		int TimeAvg { get; }

		int NumberAverage { get; }

		/// <summary>
		/// All three values are written together in one call; the Try form returns a bool.
		/// </summary>
		void SetAveraging(AvgMethod method, int time, int number);

		bool TrySetAveraging(AvgMethod method, int time, int number);
	}
}
