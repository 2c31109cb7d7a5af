using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces
{
    /// <summary>
    /// Interface of TraceValueSpectrumSgram
    /// </summary>
    public interface ITraceSpectrumSgramTzm : ITraceBase<ITraceSpectrumValueTzm>
    {
        /// <summary>
        /// Delta time 
        /// </summary>
        uint DeltaTime { get; }
    }
}
