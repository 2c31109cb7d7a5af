using System;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// Class to hold level values and noise flags of spectrum traces
	/// </summary>
	[Serializable]
	public class TraceValueSpectrum : TraceValue, Interfaces.ITraceValueSpectrum
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public TraceValueSpectrum()
			: base(float.NaN)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aTraceValue"></param>
		public TraceValueSpectrum(float aTraceValue)
			: base(aTraceValue)
		{ }
	} // TraceValueSpectrum
} // namespace
