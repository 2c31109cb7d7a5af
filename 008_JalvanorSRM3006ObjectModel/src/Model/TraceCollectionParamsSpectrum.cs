using System;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// Class to hold spectrum specific trace data
	/// </summary>
	[Serializable]
	public class TraceCollectionParamsSpectrum : TraceCollectionParams, Interfaces.ITraceCollectionParamsSpectrum
	{
		/// Delta frequenc between two frequency steps
		private readonly double _deltaFrequency;
		/// Number of spatial averages
		private readonly long _numberSpatialAverages;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aDeltaFrequency"></param>
		/// <param name="aNumberSpatialAverages"></param>
		/// <param name="aAverageProgress"></param>
		/// <param name="aSweepCounter"></param>
		/// <param name="aSweepTime"></param>
		public TraceCollectionParamsSpectrum(
			double aDeltaFrequency,
			long aNumberSpatialAverages,
			long aAverageProgress,
			uint aSweepCounter,
			long aSweepTime)
			: base(aAverageProgress, aSweepCounter, aSweepTime)
		{
			// Assigned in the opposite order to the parameters; the order has no effect because
			// both fields are independent.
			_numberSpatialAverages = aNumberSpatialAverages;
			_deltaFrequency = aDeltaFrequency;
		}

		/// <summary>
		/// Gets the delta frequence between two steps
		/// </summary>
		public double DeltaFrequency { get { return _deltaFrequency; } }
		/// <summary>
		/// Gets the number of spatial averages
		/// </summary>
		public long NumberSpatialAverages { get { return _numberSpatialAverages; } }
	} // TraceCollectionParamsSpectrum
} // namespace
