using System;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// Class to hold level values and noise flags of scope traces
	/// </summary>
	[Serializable]
	public class TraceValueScope : TraceValue, Interfaces.ITraceValueScope
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public TraceValueScope()
			: base(float.NaN)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aTraceValue"></param>
		public TraceValueScope(float aTraceValue)
			: base(aTraceValue)
		{ }
	} // TraceValueScope
} // namespace
