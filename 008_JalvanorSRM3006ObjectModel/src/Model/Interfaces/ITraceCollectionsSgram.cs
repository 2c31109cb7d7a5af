/*
 * Defines lists of trace collections, where each element is itself a list of traces, for the scope
 * and spectrum spectrogram sub-measurements. The generic ITraceCollections combines the
 * device-memory trace and value types (T, U), the element collection type and the trace type those
 * collections hold. It also lets a whole collection be fetched by TraceTypes. The two concrete
 * interfaces fix these parameters and hide TraceCollectionsParams behind a params type specific to
 * spectrograms.
 */
using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
	public interface ITraceCollections<T, U, COLLECTION, IVALUE> : IList<COLLECTION>
			where T : Database_DeviceMemory.Common.Interfaces.ITraceBase<U>
			where U : Database_DeviceMemory.Common.Interfaces.ITraceBaseValue
			where COLLECTION : IList<IVALUE>
			where IVALUE : ITrace<ITraceValue>
	{
		COLLECTION GetTraceCollection(TraceTypes aTraceType);
		ITraceCollectionsParams TraceCollectionsParams { get; }
	}

	public interface ITraceCollectionsScopeSgram
		: ITraceCollections<
			Database_DeviceMemory.Scope.Interfaces.ITraceScopeSgramTzm,
			Database_DeviceMemory.Scope.Interfaces.ITraceScopeValueTzm,
			ISpectrogramScopeSgram,
			ITrace<ITraceValue>
		>
	{
		/// <summary>
		/// Hides the base params so that holders of this interface can read DeltaFrequency,
		/// DeltaTime and FrequencyStart without a cast.
		/// </summary>
		new ITraceCollectionsParamsScopeSgram TraceCollectionsParams { get; }
	}

    public interface ITraceCollectionsSpectrumSgram
        : ITraceCollections<
            Database_DeviceMemory.Spectrum.Interfaces.ITraceSpectrumSgramTzm,
            Database_DeviceMemory.Spectrum.Interfaces.ITraceSpectrumValueTzm,
            ISpectrogramSpectrumSgram,
            ITraceSpectrumSgram
        >
	{
		new ITraceCollectionsParamsSpectrumSgram TraceCollectionsParams { get; }
	}

	public interface ITraceCollectionsParamsScopeSgram
		: ITraceCollectionsParams
	{
		double DeltaFrequency { get; }
		double DeltaTime { get; }
		double FrequencyStart { get; }
	}

	public interface ITraceCollectionsParamsSpectrumSgram
		: ITraceCollectionsParams
	{
		uint AvgDeltaTime { get; }
		double DeltaFrequency { get; }
		double FrequencyStart { get; }
		bool IsFrequencyCondensed { get; }
		int NoOfDetectorsUsed { get; }
	}
}
