using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;


namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces
{
    /// <summary>
    /// internal used - public only due to inernal xml conversion and calibration
    /// </summary>
    internal interface ISubMeasurementSpectrumInternal : ISubMeasurementSpectrumTzm
    {
        /// <summary>
        /// Adds setters to members that the public interface exposes read-only, so internal code
        /// can replace the whole objects.
        /// </summary>
        ITraceCollectionSpectrumTzm TraceCollection { get; set; }
        AveragingMethodTzm AveragingMethod { get; set; }
        YDataTzm YData { get; set; }
    }
}
