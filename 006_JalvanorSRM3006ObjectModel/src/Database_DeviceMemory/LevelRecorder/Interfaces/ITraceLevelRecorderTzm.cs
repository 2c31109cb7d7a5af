using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.Interfaces
{
    /// <summary>
    /// Interface of a level recorder trace
    /// </summary>
    public interface ITraceLevelRecorderTzm : ITraceBase<ITraceLevelRecorderValueTzm>
    {
    }
}
