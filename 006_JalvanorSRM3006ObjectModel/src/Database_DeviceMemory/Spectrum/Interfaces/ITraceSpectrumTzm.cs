using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces
{
    /// <summary>
    /// Interface of TraceSpectrum
    /// </summary>
    public interface ITraceSpectrumTzm : ITraceBase<ITraceSpectrumValueTzm>
    {
    }
}
