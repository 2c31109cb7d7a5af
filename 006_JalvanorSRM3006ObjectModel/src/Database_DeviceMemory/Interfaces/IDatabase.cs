using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces
{
    /// <summary>
    /// Database backed by a file: adds persistence, file selection and staged reading on top of the
    /// in-memory collections.
    /// </summary>
    public interface IDatabase : IDatabaseBase
    {
        /// <summary>
        /// Writes a measurement to the database
        /// </summary>
        /// <param name="measurement">The measurement to be written to the database</param>
        /// <returns>True if operation was successful</returns>
        bool AddAndSaveMeasurement(IMeasurementNewTzm measurement);

        /// <summary>
        /// Write measurements to the database
        /// </summary>
        /// <param name="measurements">The measurements to be written to the database</param>
        /// <returns>True if operation was successful</returns>
        bool AddAndSaveMeasurements(IEnumerable<IMeasurementNewTzm> measurements);

        /// <summary>
        /// Removes a measurement from the database
        /// </summary>
        /// <param name="measurement">The measurement to be removed from the database</param>
        /// <returns>True if operation was successful</returns>
        bool RemoveAndSaveMeasurement(IMeasurementNewTzm measurement);


        /// <summary>
        /// Bulk counterpart of RemoveAndSaveMeasurement; returns true only if the operation
        /// succeeded.
        /// </summary>
        bool RemoveAndSaveMeasurements(IEnumerable<IMeasurementNewTzm> measurements);
         
        /// <summary>
        /// Rereads the file information and returns it through the out parameter; check the result
        /// before using info.
        /// </summary>
        bool RefreshDataBaseInfo(out IDatabaseInfo info);

        /// <summary>
        /// Retrieve information about the database file itself, e.g. size, free memory and so on
        /// </summary>
        /// <returns>Information about the database file itself</returns>
        IDatabaseInfo DataBaseInfo { get; }

        /// <summary>
        /// Sets the database file to be used for reading and writing data
        /// </summary>
        /// <param name="fileAndPathname">Filename with path</param>
        /// <returns>True if file name was valid</returns>
        bool SetDatabaseFilename(string fileAndPathname);

        /// <summary>
        /// Creates a new database file and sets it to the current connection
        /// </summary>
        /// <param name="fileAndPathname">File name to be created</param>
        /// <returns>True if operation was successful</returns>
        bool CreateNewDataBaseFile(string fileAndPathname);

        /// <summary>
        /// After establishing a database file connection it just gets the info about the measurements without any submeasurements
        /// </summary>
        /// <returns>True if operation was successful</returns>
        bool ReadInfoMeasurements();

        /// <summary>
        /// Reads and sets the info on submeasurements of a given measurement from a database
        /// </summary>
        /// <param name="measurement">The measurement, whose submeasurements info should be read. The list of the submeasurements in sub measurement collection will be set to the corresponding state.</param>
        /// <returns>True if operation was successful</returns>
        bool ReadInfoSubMeasurements(IMeasurementNewTzm measurement);

    
        /// <summary>
        /// Reads complete submeasurement data. Ensure to set the database filename first.
        /// </summary>
        /// <param name="subMeasurement">The submeasurement to read all data from.</param>
        /// <returns>True if operation was successful</returns>
        bool ReadSubMeasurement(ISubMeasurementTzm subMeasurement);

    }
}
