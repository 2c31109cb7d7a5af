using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces
{
    /// <summary>
    /// Collection of tracevaluespectrum
    /// </summary>
    public interface ITraceCollectionSpectrumSgramTzm : ITraceCollectionTzm<ITraceSpectrumSgramTzm, ITraceSpectrumValueTzm>
    {
        /// <summary>
        /// Maximum Number of Traces
        /// </summary>
        int MaxTraces { get; }

        /// <summary>
        /// Value Overdriven
        /// </summary>
        bool Overdriven { get; }

        /// <summary>
        /// Spectrogram Detector
        /// </summary>
        SpectrogramDetector SpectrogramDetector { get; set; }

        /// <summary>
        /// TraceType
        /// </summary>
        TraceType TraceType { get; }
    }
}
