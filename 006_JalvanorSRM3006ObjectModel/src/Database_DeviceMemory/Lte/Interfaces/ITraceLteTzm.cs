/*
 * One Lte trace holding its values, an analog value paired with a noise flag, a float total, a
 * signal type and a selection state.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte.Interfaces
{
    public interface ITraceLteTzm : ITraceBase<ITraceLteValueTzm>
    {
        IValue_NoiseFlag_Pair Analog { get; }
        float Total { get; }
        SignalType SignalType { get; }
        bool SignalSelected { get; }
    }
}
