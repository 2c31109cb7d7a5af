/*
 * Device-side database that adds a read-only serial number, model, calibration date and an int
 * free memory.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces
{
    public interface IDeviceMemory : IDatabaseBase
    {
        string SerialNumber { get; }
        string Model { get; }
        DateTime CalibrationDate { get; }
        int FreeMemory { get; }
    }
}
