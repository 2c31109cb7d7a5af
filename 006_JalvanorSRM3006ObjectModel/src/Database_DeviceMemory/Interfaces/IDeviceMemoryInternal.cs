/*
 * Internal counterpart of IDeviceMemory whose Try methods set the otherwise read-only device info
 * and free memory, each returning a bool.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces
{
    internal interface IDeviceMemoryInternal : IDeviceMemory
    {        
        bool TrySetDeviceInfo(string serialNumber, string model, System.DateTime calDate);
        bool TrySetFreeMemory(int freeMemory);
    }
}
