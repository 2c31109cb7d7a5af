/*
 * Exposes the database and measurement reader interfaces by passing every call unchanged to one
 * DatabaseReaderVersion1 instance created in the constructor and held for the object's lifetime.
 * Each result, including a false or null, comes straight from that instance.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Base
{
    public class DatabaseReader : IDatabaseBaseReader, IMeasurementReader
    {
        private readonly IDatabaseBaseChainReader _startDbReader;
        public DatabaseReader()
        {
          // The only constructor argument is null; how the version-1 reader treats it is decided
          // in that class.
          _startDbReader = new DatabaseReaderVersion1( null);
        }
        
        public bool SetDatabaseFilename(string dbFilename)
        {
            return _startDbReader.SetDatabaseFilename(dbFilename);
        }

        public IDatabaseInfo ReadDatabaseInfo()
        {
            return _startDbReader.ReadDatabaseInfo();
       }

        public bool ReadInfoMeasurements(IDatabaseBase db)
        {
            return _startDbReader.ReadInfoMeasurements(db);
        }

        public bool ReadInfoSubMeasurements(IMeasurementNewTzm measurement)
        {
            return _startDbReader.ReadInfoSubMeasurements(measurement);
        }

        public bool ReadSubMeasurement(ISubMeasurementTzm sub)
        {
            return _startDbReader.ReadSubMeasurement(sub);
        }
    }
}
