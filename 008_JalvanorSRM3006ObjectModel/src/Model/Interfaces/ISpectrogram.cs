using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    public interface ISpectrogramParams
    {
        /// <summary>
        /// TraceType is needed while the trace is still a TraceValueFloat or TraceValueExt.
        /// </summary>
        bool Overdriven { get; }

        // In case ITrace still is TraceValueFloat or TraceValueExt
        TraceTypes TraceType { get; }
    }

    public interface ISpectrogramParamsScopeSgram : ISpectrogramParams
    {
    }

    public interface ISpectrogramParamsSpectrumSgram : ISpectrogramParams
    {
        /// <summary>
        /// The detector used
        /// </summary>
        SpectrogramDetector SpectrogramDetector { get; }
    }

    public interface ISpectrogramScope : ISpectrogram<ITrace<ITraceValue>>
    {
        ISpectrogramParams SpectrogramParams { get; }
    }

    public interface ISpectrogramScopeSgram : ISpectrogramScope
    {
        /// <summary>
        /// The params are narrowed to the ScopeSgram type with new, which hides the base property.
        /// </summary>
        new ISpectrogramParamsScopeSgram SpectrogramParams { get; }
    }

    public interface ISpectrogramSpectrum : ISpectrogram<ITraceSpectrumSgram>
    {
        ISpectrogramParams SpectrogramParams { get; }
    }

    public interface ISpectrogramSpectrumSgram : ISpectrogramSpectrum
    {
        /// <summary>
        /// Times holds seconds, one entry for each trace line.
        /// </summary>
        new ISpectrogramParamsSpectrumSgram SpectrogramParams { get; }

        /// <summary>
        /// Times in seconds
        /// </summary>
        IList<double> Times { get; }
    }

    /// <summary>
    /// MaxTraces caps how many traces the list stores.
    /// </summary>
    public interface ISpectrogram<IVALUE> : IList<IVALUE> where IVALUE : ITrace<ITraceValue>
    {
        /// <summary>
        /// Checks if a specific trace is available
        /// </summary>
        /// <param name="aTraceType">
        /// Trace to be checked
        /// </param>
        /// <returns>
        /// True: Trace is available
        /// </returns>
        bool IsTraceAvailable(TraceTypes aTraceType);

        /// <summary>
        /// The maximum amount of stored traces
        /// </summary>
        int MaxTraces { get; }
    }
}
