using System;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// Class to handle collections of spectrogram spectrum traces
	/// </summary>
	[Serializable]
	public class TraceCollectionsSpectrumSgram : TraceCollections<
		Database_DeviceMemory.Spectrum.Interfaces.ITraceSpectrumSgramTzm,
		Database_DeviceMemory.Spectrum.Interfaces.ITraceSpectrumValueTzm,
		Interfaces.ISpectrogramSpectrumSgram, Interfaces.ITraceSpectrumSgram>,

		Interfaces.ITraceCollectionsSpectrumSgram
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aTraceCollectionsParamsSpectrumSgram"></param>
		private TraceCollectionsSpectrumSgram(
			Interfaces.ITraceCollectionsParamsSpectrumSgram aTraceCollectionsParamsSpectrumSgram)
			: base(aTraceCollectionsParamsSpectrumSgram)
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aTraceCollectionsSpectrumSgramTzm"></param>
		public TraceCollectionsSpectrumSgram(
			Database_DeviceMemory.Spectrum.Interfaces.ITraceCollectionsSpectrumSgramTzm aTraceCollectionsSpectrumSgramTzm)
			: base(new Interfaces.TraceCollectionsParamsSpectrumSgram(
				aTraceCollectionsSpectrumSgramTzm.MaxNoOfLines,
				aTraceCollectionsSpectrumSgramTzm.NoOfDetectorsUsed,
				aTraceCollectionsSpectrumSgramTzm.AvgDeltaTime,
				aTraceCollectionsSpectrumSgramTzm.DeltaFrequency,
				aTraceCollectionsSpectrumSgramTzm.FrequencyStart,
				aTraceCollectionsSpectrumSgramTzm.IsFrequencyCondensed))
		{
			// If the loop throws, the collections already added are kept, and the exception is not
			// passed on.
			try
			{
				Interfaces.ISpectrogramSpectrumSgram lSpectrogramSpectrumSgram;
				Database_DeviceMemory.Spectrum.Interfaces.ITraceCollectionSpectrumSgramTzm lTraceCollectionSpectrumSgramTzm;
				foreach (Database_DeviceMemory.Spectrum.Interfaces.ITraceCollectionSpectrumSgramTzm lTraceCollection
					in aTraceCollectionsSpectrumSgramTzm)
				{
					switch (lTraceCollection.TraceType)
					{
						case Database_DeviceMemory.Common.Interfaces.TraceType.Max:
						case Database_DeviceMemory.Common.Interfaces.TraceType.Min:
						case Database_DeviceMemory.Common.Interfaces.TraceType.Avg:
						// All trace types, listed or not, take the same path, so every incoming
						// collection is wrapped.
						default:
							lTraceCollectionSpectrumSgramTzm = lTraceCollection;
							break;
					}
					lSpectrogramSpectrumSgram = new SpectrogramSpectrumSgram(lTraceCollectionSpectrumSgramTzm);
					// The collections are added in the order they are enumerated.
					// GetTraceCollection returns the first match, so with a duplicate trace type
					// the earlier one wins.
					this.Add(lSpectrogramSpectrumSgram);
				}
			}
			catch (Exception exc)
			{
				var lMessage = exc.Message;
				// The early return and falling off the end give the same result: every exception
				// is swallowed, whatever its message.
				if (exc.Message == "Index is out-of-bounds.") return; // workaround because TZM-NET should not return noise measurement for average-min
			}
		}

		/// <summary>
		/// Obtains collection of traces with the given trace type
		/// </summary>
		/// <param name="aTraceType">Trace type of the requested trace</param>
		/// <returns>Requested collection is existing, otherwise null</returns>
		public override Interfaces.ISpectrogramSpectrumSgram GetTraceCollection(Interfaces.TraceTypes aTraceType)
		{
			foreach (Interfaces.ISpectrogramSpectrumSgram lTraceCollection in this)
			{
				// This is a linear search, and it returns null when no collection has the
				// requested trace type.
				if (lTraceCollection.SpectrogramParams.TraceType == aTraceType)
					return lTraceCollection;
			}
			return null;
		}

		/// <summary>
		/// Gets trace collections params
		/// </summary>
		public Interfaces.ITraceCollectionsParamsSpectrumSgram TraceCollectionsParams
		{
			get { return (Interfaces.ITraceCollectionsParamsSpectrumSgram)_traceCollectionsParams; }
		}
	} // TraceCollectionsSpectrumSgram
} // namespace
