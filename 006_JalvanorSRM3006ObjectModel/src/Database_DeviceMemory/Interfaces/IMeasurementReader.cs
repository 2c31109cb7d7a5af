/*
 * Minimal reader that selects the database file and reads one sub-measurement's data, each call
 * returning a bool.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces
{
    public interface IMeasurementReader
    {
        bool SetDatabaseFilename(string dbFilename);
        
        bool ReadSubMeasurement(ISubMeasurementTzm sub);
    }
}
