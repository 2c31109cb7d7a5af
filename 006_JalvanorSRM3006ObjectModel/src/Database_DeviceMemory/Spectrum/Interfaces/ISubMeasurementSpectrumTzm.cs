using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces
{
    /// <summary>
    /// Interface of SpectrumTzm Measurement
    /// </summary>
    public interface ISubMeasurementSpectrumTzm : ISubMeasurementTzm, ISetupSpectrumTzm
    {
        /// <summary>
        /// General trace collection (detector collection is Null)
        /// </summary>
        ITraceCollectionSpectrumTzm TraceCollection { get; }
    }
}
