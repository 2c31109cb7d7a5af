/*
 * Trace collection specialised to LevelRecorder traces and values. It adds a long count of spatial
 * averages, which is read-only and set through SetNumberSpatialAverages or
 * TrySetNumberSpatialAverages.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.Interfaces
{
    public interface ITraceCollectionLevelRecorderTzm : ITraceCollectionTzm<ITraceLevelRecorderTzm,
        ITraceLevelRecorderValueTzm>
    {
        long NumberSpatialAverages { get; }
        bool TrySetNumberSpatialAverages(long numberSpatialAverages);
        void SetNumberSpatialAverages(long numberSpatialAverages);
    }
}
