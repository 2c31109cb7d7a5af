/*
 * Public LevelRecorder sub-measurement: the general sub-measurement contract, the LevelRecorder
 * setup, and a read-only collection of LevelRecorder traces.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.Interfaces
{
    public interface ISubMeasurementLevelRecorderTzm : ISubMeasurementTzm, ISetupLevelRecorderTzm
    {
        ITraceCollectionLevelRecorderTzm TraceCollection { get; }
    }
}
