using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Screenshots.Interfaces
{
    /// <summary>
    /// interface of a screenshot measurement with write access to its index
    /// </summary>
    internal interface IMeasurementNewScreenshotInternal : IMeasurementNewScreenshotTzm, IMeasurementNewInternal
    {
    }
}
