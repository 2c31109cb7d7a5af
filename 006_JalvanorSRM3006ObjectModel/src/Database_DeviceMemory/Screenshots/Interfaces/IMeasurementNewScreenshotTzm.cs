using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Screenshots.Interfaces
{
    /// <summary>
    /// Interface of a screenshot measurement; it holds one screenshot sub measurement
    /// </summary>
    public interface IMeasurementNewScreenshotTzm : IMeasurementNewTzm
    {
    }
}
