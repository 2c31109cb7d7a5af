using System;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// Class to hold level recorder specific values
	/// </summary>
	[Serializable]
	public class TraceCollectionParamsLevelRecorder : TraceCollectionParams, Interfaces.ITraceCollectionParamsLevelRecorder
	{
		/// Number of spatial averages
		private readonly long _numberSpatialAverages;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aNumberSpatialAverages">Number of spatial averages</param>
		/// <param name="aAverageProgress">Averaging progress in milliseconds</param>
		/// <param name="aSweepCounter">Number of sweeps since aquisition start</param>
		public TraceCollectionParamsLevelRecorder(
			long aNumberSpatialAverages,
			long aAverageProgress,
			uint aSweepCounter)
			: base(aAverageProgress, aSweepCounter, 0)
		{
			// The base gets a sweep time of 0 because the level recorder has no sweep time.
			_numberSpatialAverages = aNumberSpatialAverages;
		}

		/// <summary>
		/// Gets the number of spatial averaqes
		/// </summary>
		public long NumberSpatialAverages { get { return _numberSpatialAverages; }	}
	} // TraceCollectionParamsLevelRecorder
} // namespace
