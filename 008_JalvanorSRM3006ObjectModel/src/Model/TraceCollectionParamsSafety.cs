using System;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// Class to hold safety specific values
	/// </summary>
	[Serializable]
	public class TraceCollectionParamsSafety : TraceCollectionParams, Interfaces.ITraceCollectionParamsSafety
	{
		/// Number of spatial averages
		private readonly long _numberSpatialAverages;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aNumberSpatialAverages"></param>
		/// <param name="aAverageProgress"></param>
		/// <param name="aSweepCounter"></param>
		/// <param name="aSweepTime"></param>
		public TraceCollectionParamsSafety(
			long aNumberSpatialAverages,
			long aAverageProgress,
			uint aSweepCounter,
			long aSweepTime)
			: base(aAverageProgress, aSweepCounter, aSweepTime)
		{
			// Stored as passed; no range check is made on the average count.
			_numberSpatialAverages = aNumberSpatialAverages;
		}

		/// <summary>
		/// Gets number of spatial averages
		/// </summary>
		public long NumberSpatialAverages { get { return _numberSpatialAverages; } } 
	} // TraceCollectionParamsSafety
} // namespace
