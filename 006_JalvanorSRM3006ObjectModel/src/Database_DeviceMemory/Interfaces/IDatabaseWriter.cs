/*
 * Write side of the database. Besides writing single sub-measurements through
 * IMeasurementWriterStrategy, it keeps the target filename, saves a whole database under a new
 * name, and writes or removes measurement info.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces
{
    public interface IDatabaseWriter : IMeasurementWriterStrategy
    {
        string DataBaseFilename { get; }

        bool SetDatabaseFilename(string filename);

        bool SaveDatabaseAs(string filename, IDatabaseBase database);
      
        bool WriteInfoMeasurements(IDatabaseBase db);

        bool WriteInfoSubMeasurements(IMeasurementNewTzm measurement);

        bool RemoveMeasurement(IDatabaseBase db, IMeasurementNewTzm measurement);
    }
}
