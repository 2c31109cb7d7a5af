using System;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// Class to hold LTE trace specific values
	/// </summary>
	[Serializable]
	public class TraceCollectionParamsLte : TraceCollectionParams, Interfaces.ITraceCollectionParamsLte
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aAverageProgress"></param>
		/// <param name="aSweepCounter"></param>
		/// <param name="aSweepTime"></param>
		public TraceCollectionParamsLte(long aAverageProgress, uint aSweepCounter, long aSweepTime)
			: base(aAverageProgress, aSweepCounter, aSweepTime)
		{ }
	} // TraceCollectionParamsLte
} // namespace
