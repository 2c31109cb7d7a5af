/*
 * Holds an immutable parameter set for spectrum sonogram trace collections. The line limit and the
 * detector count go to the TraceCollectionsParams base, while this class keeps AvgDeltaTime,
 * DeltaFrequency, FrequencyStart and IsFrequencyCondensed as read-only values.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{

	/// <summary>
	/// trace collection parameters for trace collection - spectrum sonogram for using in collections parameter class
	/// </summary>
	[Serializable]
	public class TraceCollectionsParamsSpectrumSgram : TraceCollectionsParams, ITraceCollectionsParamsSpectrumSgram
	{

		#region private fields

		private readonly uint _avgDeltaTime;
		private readonly double _deltaFrequency;
		private readonly double _frequencyStart;
		private readonly bool _isFrequencyCondensed;

		#endregion


		#region constructor

		public TraceCollectionsParamsSpectrumSgram(long aMaxNoOfLines, short aNoOfDetectorsUsed, uint aAvgDeltaTime, double aDeltaFrequency, double aFrequencyStart, bool aIsFrequencyCondensed) : base(aMaxNoOfLines, aNoOfDetectorsUsed)
		{
			_avgDeltaTime = aAvgDeltaTime;
			_deltaFrequency = aDeltaFrequency;
			_frequencyStart = aFrequencyStart;
			_isFrequencyCondensed = aIsFrequencyCondensed;
		}

		#endregion


		#region ITraceCollectionsParamsSpectrumSgram Members

		public uint AvgDeltaTime
		{
			get { return _avgDeltaTime; }
		}

		public double DeltaFrequency
		{
			get { return _deltaFrequency; }
		}

		public double FrequencyStart
		{
			get { return _frequencyStart; }
		}

		public bool IsFrequencyCondensed
		{
			get { return _isFrequencyCondensed; }
		}

		/// <summary>
		/// Reports the inherited NoOfCollections under the detector name, so the detector count and
		/// the collection count are one and the same value.
		/// </summary>
		public int NoOfDetectorsUsed
		{
			get { return NoOfCollections; }
		}


		#endregion
	}
}
