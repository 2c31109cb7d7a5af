using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces
{
    /// <summary>
    /// Interface of the settings of a measurement
    /// </summary>
    public interface IMeasurementSettings : IItemBase
    {
    }
}
