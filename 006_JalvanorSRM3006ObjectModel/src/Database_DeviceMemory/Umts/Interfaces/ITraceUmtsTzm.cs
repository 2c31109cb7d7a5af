using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;


namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts.Interfaces
{
    /// <summary>
    /// Interface of TraceUmts
    /// </summary>
    public interface ITraceUmtsTzm :  ITraceBase<ITraceUmtsValueTzm>
    {
        /// <summary>
        /// Total power
        /// </summary>
        float Total { get; }

        /// <summary>
        /// analog value (codechannel is always 0)
        /// </summary>
        IValue_NoiseFlag_Pair Analog { get; }
    }
}
