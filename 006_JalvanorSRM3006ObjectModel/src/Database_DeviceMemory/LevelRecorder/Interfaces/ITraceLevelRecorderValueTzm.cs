/*
 * LevelRecorder trace value that hides the inherited NoiseFlag with new, so the flag is typed as
 * NoiseFlagsTzm.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.Interfaces
{
    public interface ITraceLevelRecorderValueTzm : ITraceBaseValue
    {
        new NoiseFlagsTzm NoiseFlag { get; }
    }
}
