/*
 * Ties an in-memory measurement database to a file on disk through an injected reader and writer.
 * A file name must first be set with SetDatabaseFilename or CreateNewDataBaseFile. Until then
 * DbFilename is null, and every file-backed operation returns false because File.Exists returns
 * false for null. Saving adds measurements to the inherited collection, writes each measurement's
 * info and its sub measurements, and then writes the info of the whole database. Removal updates
 * the collection before the file, and reads go to the reader once the file is confirmed to exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
    [Serializable]
    public class Database : DatabaseBase, IDatabase
    {
        #region member
        private readonly IDatabaseBaseReader _reader;
        private readonly IDatabaseWriter _writer;

        private string _dbFilename;
        private IDatabaseInfo _dbInfo;
        #endregion
        #region property
        private string DbFilename
        {
            get
            {
                return _dbFilename;
            }
        }
        #endregion

        #region ctor
        /// <summary>
        /// Uses the default reader and writer; the internal constructor lets other code inject its
        /// own pair.
        /// </summary>
        public Database()
            : this(DefaultDbReaderWriter.GetDefaultReader(),
                   DefaultDbReaderWriter.GetDefaultWriter())
        { }

        internal Database(IDatabaseBaseReader reader, IDatabaseWriter writer)
        {
            // Every file operation needs both collaborators, so a null one is rejected at
            // construction rather than on first use.
            if (null == reader) throw new ArgumentException();
            if (null == writer) throw new ArgumentException();
            _reader = reader;
            _writer = writer;
        }
        #endregion

        #region Write complete measurements to database
        /// <summary>
        /// Wraps one measurement in a list so that single and batch saves share one path.
        /// </summary>
        public bool AddAndSaveMeasurement(IMeasurementNewTzm measurement)
        {
            List<IMeasurementNewTzm> measurements = new List<IMeasurementNewTzm>();
            measurements.Add(measurement);
            return AddAndSaveMeasurements(measurements);
        }
        public bool AddAndSaveMeasurements(IEnumerable<IMeasurementNewTzm> measurements)
        {
            if (!isAvailableFile(DbFilename))
            {
                return false;
            }
            // add all measurements to collection
            foreach (IMeasurementNewTzm measurement in measurements)
            {
                // A failed add ends the save before anything is written, but measurements added
                // before it stay in the in-memory collection.
                if (!TryAddMeasurement(measurement))
                {
                    return false;
                }
            }
            // Write complete Measurements to database
            if (!WriteCompleteMeasurements(measurements))
            {
                return false;
            }
            // update reference measurement header part at the end
            return _writer.WriteInfoMeasurements(this);
        }

        /// <summary>
        /// For each measurement the info block is written before its sub measurements. The first
        /// failure ends the write, and later measurements are not written.
        /// </summary>
        private bool WriteCompleteMeasurements(IEnumerable<IMeasurementNewTzm> measurements)
        {
            foreach (IMeasurementNewTzm measurement in measurements)
            {
                if (!_writer.WriteInfoSubMeasurements(measurement))
                {
                    return false;
                }
                // write all submeasurements
                if (!WriteComppleteSubMeasurements(measurement))
                {
                    return false;
                }
            }
            return true;
        }

        private bool WriteComppleteSubMeasurements(IMeasurementNewTzm measurement)
        {
            // Sub measurement indices are 1-based. With NumberSubindices 3 the loop asks for 1, 2
            // and 3; with 0 it writes nothing and reports success.
            for (int index = 1; index <= measurement.NumberSubindices; index++)
            {
                ISubMeasurementTzm subMeas = measurement.GetSubmeasurement(index);
                // A missing sub measurement stops the write, and sub measurements written before
                // it stay in the file.
                if (null == subMeas)
                {
                    return false;
                }
                // write submeasurement
                if (!_writer.WriteSubMeasurement(subMeas))
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region Delete measurements from database
        /// <summary>
        /// The measurement leaves the in-memory collection before the writer updates the file, so a
        /// false result from the writer still leaves it removed in memory.
        /// </summary>
        public bool RemoveAndSaveMeasurement(IMeasurementNewTzm measurement)
        {
            if (!isAvailableFile(DbFilename))
            {
                return false;
            }
            // remove measurement in database
            RemoveMeasurementTzm(measurement);
            // remove measurement in database file
            return _writer.RemoveMeasurement(this, measurement);
        }

        public bool RemoveAndSaveMeasurements(IEnumerable<IMeasurementNewTzm> measurements)
        {
            // Stops at the first measurement that fails. Those removed before it stay removed both
            // in memory and in the file.
            foreach (IMeasurementNewTzm measurement in measurements)
            {
                if (!RemoveAndSaveMeasurement(measurement))
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region IDatabase Members



        public bool RefreshDataBaseInfo(out IDatabaseInfo info)
        {
            info = null;
            // Cleared first so that DataBaseInfo is null after any failed refresh instead of
            // holding the earlier info.
            _dbInfo = null;
            if (!isAvailableFile(DbFilename))
            {
                return false;
            }
            if (null == (info = _reader.ReadDatabaseInfo()))
            {
                return false;
            }
            // Caches the result of info.Clone() rather than the object handed back through the out
            // parameter.
            _dbInfo = (IDatabaseInfo)info.Clone();
            return true;
        }

        public IDatabaseInfo DataBaseInfo
        {
            get
            {
                return _dbInfo;
            }
        }

        /// <summary>
        /// Accepts only an existing file. Otherwise the previous file name is kept and false is
        /// returned.
        /// </summary>
        public bool SetDatabaseFilename(string fileAndPathname)
        {
            if (!isAvailableFile(fileAndPathname))
            {
                return false;
            }
            _dbFilename = fileAndPathname;
            return true;
        }

        public bool CreateNewDataBaseFile(string fileAndPathname)
        {
            // Will not write over an existing file. After the writer saves, SetDatabaseFilename
            // succeeds only if the file now exists.
            if (isAvailableFile(fileAndPathname))
            {
                return false;
            }
            if (!_writer.SaveDatabaseAs(fileAndPathname, this))
            {
                return false;
            }
            return SetDatabaseFilename(fileAndPathname);
        }

        private bool isAvailableFile(string fileAndPathname)
        {
            if (!File.Exists(fileAndPathname))
            {
                return false;
            }
            return true;
        }

        #endregion

        #region IDatabaseReader Members

        public bool ReadInfoMeasurements()
        {
            if (!isAvailableFile(DbFilename))
            {
                return false;
            }
            return _reader.ReadInfoMeasurements(this);
        }

        public bool ReadInfoSubMeasurements(IMeasurementNewTzm measurement)
        {
            if (!isAvailableFile(DbFilename))
            {
                return false;
            }
            return _reader.ReadInfoSubMeasurements(measurement);
        }

        public bool ReadSubMeasurement(ISubMeasurementTzm subMeasurement)
        {
            if (!isAvailableFile(DbFilename))
            {
                return false;
            }
            return _reader.ReadSubMeasurement(subMeasurement);
        }
        #endregion
    }
}
