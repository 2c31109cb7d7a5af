/*
 * Extends IMeasurementReader with reads of the database info, of measurement info into an
 * IDatabaseBase, and of one measurement's sub-measurement info.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces
{
    public interface IDatabaseBaseReader : IMeasurementReader
    {
        IDatabaseInfo ReadDatabaseInfo();

        bool ReadInfoMeasurements(IDatabaseBase db);

        bool ReadInfoSubMeasurements(IMeasurementNewTzm measurement);
    }
}
