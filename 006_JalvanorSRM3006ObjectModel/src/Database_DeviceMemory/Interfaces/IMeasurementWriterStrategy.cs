/*
 * Writer strategy with one method, which writes a single sub-measurement and returns a bool.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces
{
    public interface IMeasurementWriterStrategy
    {
        bool WriteSubMeasurement(ISubMeasurementTzm sub);
    }
}
