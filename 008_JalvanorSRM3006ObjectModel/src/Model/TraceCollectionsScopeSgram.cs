using System;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// Class to handle collections of spectrogram scope traces
	/// </summary>
	[Serializable]
	public class TraceCollectionsScopeSgram : TraceCollections<
		Database_DeviceMemory.Scope.Interfaces.ITraceScopeSgramTzm,
		Database_DeviceMemory.Scope.Interfaces.ITraceScopeValueTzm,
		Interfaces.ISpectrogramScopeSgram, Interfaces.ITrace<Interfaces.ITraceValue>>,

		Interfaces.ITraceCollectionsScopeSgram
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aTraceCollectionsScopeSgramTzm"></param>
		public TraceCollectionsScopeSgram(
			Database_DeviceMemory.Scope.Interfaces.ITraceCollectionsScopeSgramTzm aTraceCollectionsScopeSgramTzm)
			: base(new TraceCollectionsParamsScopeSgram(
				aTraceCollectionsScopeSgramTzm.MaxNoOfLines,
				aTraceCollectionsScopeSgramTzm.NoOfDetectorsUsed,
				aTraceCollectionsScopeSgramTzm.FrequencyStart,
				aTraceCollectionsScopeSgramTzm.DeltaFrequency,
				aTraceCollectionsScopeSgramTzm.DeltaTime))
		{
			// Each incoming collection is wrapped in the order it is enumerated.
			foreach (Database_DeviceMemory.Scope.Interfaces.ITraceCollectionScopeSgramTzm lTraceCollection
				in aTraceCollectionsScopeSgramTzm)
			{
				this.Add(new SpectrogramScopeSgram(lTraceCollection));
			}
		}

		/// <summary>
		/// Obtains collection of traces with the given trace type
		/// </summary>
		/// <param name="aTraceType">Trace type of the requested trace</param>
		/// <returns>Requested collection is existing, otherwise null</returns>
		public override Interfaces.ISpectrogramScopeSgram GetTraceCollection(Interfaces.TraceTypes aTraceType)
		{
			foreach (Interfaces.ISpectrogramScopeSgram lTraceCollection in this)
			{
				if (lTraceCollection.SpectrogramParams.TraceType == aTraceType)
					return lTraceCollection;
			}
			return null;
		}

		/// <summary>
		/// Gets trace collections params
		/// </summary>
		public Interfaces.ITraceCollectionsParamsScopeSgram TraceCollectionsParams
		{
			get { return (Interfaces.ITraceCollectionsParamsScopeSgram)_traceCollectionsParams; }
		}
	} // TraceCollectionsScopeSgram
} // namespace
