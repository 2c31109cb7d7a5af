/*
 * Saves a measurement database to disk as DES-encrypted XML files. It writes one overview file at
 * the chosen path that lists every measurement. For each measurement it also writes a folder
 * holding a sub-overview file, plus data written by a type-specific writer. SaveDatabaseAs runs
 * the sequence: it first fixes the target path in _filename, and all later folder and file names
 * come from that path through DbReaderWriterHelperVersion1. Each XML document is built in a
 * MemoryStream and passed to WriteEncrypted, which encrypts it with DbCrypto and closes the
 * stream.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
    /// <summary>
    /// Also implements IMeasurementWriterStrategy itself, so callers can pass it any submeasurement
    /// and it forwards the write to the matching per-type writer.
    /// </summary>
    public class DatabaseWriter : IDatabaseWriter, IMeasurementWriterStrategy
    {
        /// <summary>
        /// Element names and values of the XML overview files. The same FileInfo block with
        /// Filetype and Version opens both the database overview and each sub-overview, and the
        /// Filetype value tells them apart.
        /// </summary>
        public const string TagFileInfo = "FileInfo";
        public const string FileVersion = "1.0";
        public const string TagFileType = "Filetype";
        public const string Filetype = "DBOverview";
        public const string FiletypeSubOverview = "SubOverview";
        public const string TagVersion = "Version";

        /// <summary>
        /// Root and count elements. Both kinds of overview use Measurements as the root element,
        /// and NumberMeas or NumberSubs holds the number of entries that follow.
        /// </summary>
        public const string TagMeasurements = "Measurements";
        public const string TagNumberMeasurements = "NumberMeas";
        public const string TagNumberSubMeasurements = "NumberSubs";

        /// <summary>
        /// Child elements of one Measurement entry. The sub-overview uses only Subindex, Type,
        /// StoringMode and StoringDate; the database overview uses all the others but not Subindex.
        /// </summary>
        public const string TagMeasurement = "Measurement";
        public const string TagIndex = "Index";
        public const string TagSubindex = "Subindex";
        public const string TagMeasurementType = "Type";
        public const string TagDeviceSerialNumber = "Device";
        public const string TagStoringMode = "StoringMode";
        public const string TagStoringDate = "StoringDate";
        public const string TagVoiceComment = "VoiceCommentAvailable";
        public const string TagComment = "Comment";
        public const string TagGpsAvailable = "GpsAvailable";

        #region Files and General
        /// <summary>
        /// Target overview path, empty until SetDatabaseFilename accepts a name. Every measurement
        /// folder and file name is derived from it, so it must be set before
        /// WriteInfoSubMeasurements or RemoveMeasurement run.
        /// </summary>
        private string _filename;
        public DatabaseWriter()
        {
            _filename = String.Empty;
        }
        public string DataBaseFilename
        {
            get
            {
                return _filename;
            }
        }

        /// <summary>
        /// Stores the name only if IsValidFilename accepts it, and that check creates an empty file
        /// at the path when none exists. On false the previous name stays.
        /// </summary>
        public bool SetDatabaseFilename(string filename)
        {
            if (!IsValidFilename(filename))
            {
                return false;
            }
            _filename = filename;
            return true;
        }
        #endregion

        #region Write DataBase
        /// <summary>
        /// Writes in a fixed order: the overview first, then for each measurement its folder and
        /// sub-overview, then its submeasurements. The first failing step returns false at once,
        /// and files already written by earlier steps stay on disk.
        /// </summary>
        public bool SaveDatabaseAs(string filename, IDatabaseBase database)
        {
            if (!SetDatabaseFilename(filename))
            {
                return false;
            }

            if (!WriteInfoMeasurements(database))
            {
                return false;
            }

            foreach (IMeasurementNewTzm m in database.Measurements)
            {
                if (!WriteInfoSubMeasurements(m))
                {
                    return false;
                }
                if (!WriteSubmeasurements(m))
                {
                    return false;
                }
            }
            return true;
        }
        #endregion


        #region Write SubMeasurements

        /// <summary>
        /// Subindices are 1-based, so a measurement with NumberSubindices 3 writes submeasurements
        /// 1, 2 and 3. With 0 the loop is skipped and the result is true.
        /// </summary>
        private bool WriteSubmeasurements(IMeasurementNewTzm m)
        {
            for (var i = 1; i <= m.NumberSubindices; ++i)
            {
                var sub = m.GetSubmeasurement(i);
                if (!WriteSubMeasurement(sub))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Picks a writer by the submeasurement's interface, checked in the order spectrum, safety,
        /// UMTS, so a type implementing several gets the first match. Each writer is created new
        /// with the current DataBaseFilename. A null result means no known type, and
        /// WriteSubMeasurement then returns false.
        /// </summary>
        private IMeasurementWriterStrategy GetSubMeasurementWriter(ISubMeasurementTzm sub)
        {

            if (sub is Spectrum.Interfaces.ISubMeasurementSpectrumTzm)
            {
                return new MeasurementWriterSpectrum(DataBaseFilename);
            }
            if (sub is Safety.Interfaces.ISubMeasurementSafetyTzm)
            {
                return new MeasurementWriterSafety(DataBaseFilename);
            }
            if (sub is Umts.Interfaces.ISubMeasurementUmtsTzm)
            {
                return new MeasurementWriterUmts(DataBaseFilename);
            }
            return null;
        }
        #endregion


        /// <summary>
        /// Checks _filename again, so calling this directly before a name has been accepted returns
        /// false.
        /// </summary>
        public bool WriteInfoMeasurements(IDatabaseBase database)
        {
            if (!IsValidFilename(_filename))
            {
                return false;
            }
            var ms = new MemoryStream();
            var writer = new XmlTextWriter(ms, System.Text.Encoding.UTF8);

            writer.WriteStartDocument();
            WriteMeasurementsInOverview(writer, database);
            writer.WriteEndDocument();
            // Flush pushes the writer's buffered output into ms before WriteEncrypted copies it
            // with ToArray.
            writer.Flush();
            // Only the encrypted write is guarded, so an exception while building the XML reaches
            // the caller.
            try
            {
                WriteEncrypted(ms, _filename);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates the measurement's folder if needed, then writes its encrypted sub-overview
        /// inside it. Unlike WriteInfoMeasurements, it does not check _filename again.
        /// </summary>
        public bool WriteInfoSubMeasurements(IMeasurementNewTzm measurement)
        {

            var folder = DbReaderWriterHelperVersion1.GetMeasurementFolderName(_filename, measurement);
            if (!CreateFolderIfMissing(folder))
            {
                return false;
            }
            var filename = DbReaderWriterHelperVersion1.GetInfoSubMeasurementsFileName(_filename, measurement);

            var ms = new MemoryStream();
            var writer = new XmlTextWriter(ms, System.Text.Encoding.UTF8);

            writer.WriteStartDocument();
            WriteSubMeasurementsInOverview(writer, measurement);
            writer.WriteEndDocument();
            writer.Flush();
            try
            {
                WriteEncrypted(ms, filename);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Expects the measurement to be already removed from db.Measurements; if it is still in
        /// the list, nothing changes and false is returned. The overview is rewritten before any
        /// folder is touched.
        /// </summary>
        public bool RemoveMeasurement(IDatabaseBase db, IMeasurementNewTzm measurement)
        {
            if (db.Measurements.IndexOf(measurement) >= 0)
            {
                return false;
            }

            if (!WriteInfoMeasurements(db))
            {
                return false;
            }
            var mfolder = DbReaderWriterHelperVersion1.GetMeasurementFolderName(_filename, measurement);
            try
            {
                // Deleting the measurement's folder recursively leaves a gap in the folder
                // numbering, which the loop below closes.
                Directory.Delete(mfolder, true);

                // Folders above the removed index shift down by one. Example: with 4 measurements
                // before removal, Count is now 3 so size is 4; removing index 2 moves folder 3 to
                // 2, then folder 4 to 3.
                var size = db.Measurements.Count + 1;
                for (var i = measurement.Info.Index; i < size; ++i)
                {
                    var oldFoldename = DbReaderWriterHelperVersion1.GetMeasurementFolderName(_filename, i + 1);
                    var newFolderName = DbReaderWriterHelperVersion1.GetMeasurementFolderName(_filename, i);
                    // A missing source folder stops the renumbering and returns false, and moves
                    // already done stay in place.
                    if (!Directory.Exists(oldFoldename))
                    {
                        return false;
                    }

                    Directory.Move(oldFoldename, newFolderName);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hands the write to the per-type writer, and returns false when the submeasurement's type
        /// has no writer.
        /// </summary>
        public bool WriteSubMeasurement(ISubMeasurementTzm sub)
        {
            var writer = GetSubMeasurementWriter(sub);
            if (writer == null)
            {
                return false;
            }
            return writer.WriteSubMeasurement(sub);
        }
        #region Write to xml Functions

        /// <summary>
        /// Writes the FileInfo block with the given file type and the fixed FileVersion, which
        /// marks which kind of overview the file holds.
        /// </summary>
        private void WriteFileInfo(XmlTextWriter writer, string typeOfFile)
        {
            writer.WriteStartElement(TagFileInfo);
            writer.WriteElementString(TagFileType, typeOfFile);
            writer.WriteElementString(TagVersion, FileVersion);
            writer.WriteEndElement();
        }

        #region Write Overview File


        /// <summary>
        /// Writes the root element, the FileInfo block, the count from Measurements.Count, and then
        /// one Measurement element per entry in list order.
        /// </summary>
        private void WriteMeasurementsInOverview(XmlTextWriter writer, IDatabaseBase database)
        {
            writer.WriteStartElement(TagMeasurements);

            WriteFileInfo(writer, Filetype);

            writer.WriteElementString(TagNumberMeasurements, database.Measurements.Count.ToString());

            foreach (IMeasurementNewTzm m in database.Measurements)
            {
                WriteMeasurementInOverview(writer, m);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Enums, dates and booleans are turned into text by DbReaderWriterHelperVersion1, so that
        /// helper sets the stored text format. The index written is Info.Index, not the position in
        /// the list.
        /// </summary>
        private void WriteMeasurementInOverview(XmlTextWriter writer, IMeasurementNewTzm measurement)
        {
            writer.WriteStartElement(TagMeasurement);

            writer.WriteElementString(TagIndex, measurement.Info.Index.ToString());
            writer.WriteElementString(TagNumberSubMeasurements, measurement.NumberSubindices.ToString());
            writer.WriteElementString(TagMeasurementType, DbReaderWriterHelperVersion1.GetMeasurementTypeString(measurement.Type));
            writer.WriteElementString(TagDeviceSerialNumber, measurement.DeviceSerialNumber);
            writer.WriteElementString(TagStoringMode, DbReaderWriterHelperVersion1.GetStoringModeString(measurement.StoringMode));
            writer.WriteElementString(TagStoringDate, DbReaderWriterHelperVersion1.GetDateString(measurement.StoringDate));
            writer.WriteElementString(TagVoiceComment, DbReaderWriterHelperVersion1.GetBooleanString(measurement.VoiceCommentAvailable));
            writer.WriteElementString(TagComment, measurement.Comment);
            writer.WriteElementString(TagGpsAvailable, DbReaderWriterHelperVersion1.GetBooleanString(measurement.GpsDataAvailable));
            writer.WriteEndElement();
        }
        #endregion

        #region Write SubMeasurement Overview
        /// <summary>
        /// Uses the same root and entry tag names as the database overview, but with file type
        /// SubOverview and the count from NumberSubindices. Entries are fetched by subindex from 1
        /// to the count.
        /// </summary>
        private void WriteSubMeasurementsInOverview(XmlTextWriter writer, IMeasurementNewTzm measurement)
        {
            writer.WriteStartElement(TagMeasurements);
            WriteFileInfo(writer, FiletypeSubOverview);

            var count = measurement.NumberSubindices;
            writer.WriteElementString(TagNumberSubMeasurements, count.ToString());

            for (var i = 1; i <= count; ++i)
            {
                var sub = measurement.GetSubmeasurement(i);
                WriteSubMeasurementInOverview(writer, sub);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one submeasurement entry: its subindex, type, storing mode and storing date.
        /// </summary>
        private void WriteSubMeasurementInOverview(XmlTextWriter writer, ISubMeasurementTzm sub)
        {
            writer.WriteStartElement(TagMeasurement);
            writer.WriteElementString(TagSubindex, sub.Info.Subindex.ToString());
            writer.WriteElementString(TagMeasurementType, DbReaderWriterHelperVersion1.GetMeasurementTypeString(sub.Type));
            writer.WriteElementString(TagStoringMode, DbReaderWriterHelperVersion1.GetStoringModeString(sub.StoringMode));
            writer.WriteElementString(TagStoringDate, DbReaderWriterHelperVersion1.GetDateString(sub.StoringDate));
            writer.WriteEndElement();
        }
        #endregion

        #endregion

        #region Helpers
        /// <summary>
        /// Returns false when FileInfo rejects the path, for example null or illegal characters, or
        /// when a missing file cannot be created. As a side effect, a missing file is created empty
        /// and closed at once, so a true result means the file now exists.
        /// </summary>
        private bool IsValidFilename(string filename)
        {
            FileInfo fi;
            try
            {
                fi = new FileInfo(filename);
            }
            catch (Exception)
            {
                return false;
            }

            if (!fi.Exists)
            {
                FileStream fs = null;
                try
                {
                    fs = new FileStream(filename, FileMode.Create);
                }
                catch (Exception)
                {
                    return false;
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true if the folder already exists or could be created; CreateDirectory also
        /// creates any missing parent folders. Any exception gives false.
        /// </summary>
        private bool CreateFolderIfMissing(string folder)
        {
            try
            {
                var di = new DirectoryInfo(folder);

                if (di.Exists)
                {
                    return true;
                }

                Directory.CreateDirectory(folder);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Encrypts the whole buffer of ms into filename, replacing any existing file. Errors are
        /// logged and rethrown so the callers turn them into false. The finally block closes the
        /// file, the crypto stream and ms on every path, so ms cannot be reused after this call. A
        /// null ms makes it return without writing.
        /// </summary>
        private void WriteEncrypted(MemoryStream ms, string filename)
        {
            FileStream file = null;
            CryptoStream crytoStream = null;
            if (ms == null)
            {
                return;
            }
            try
            {
                // Create a new file or overwrite existing file.
                file = new FileStream(filename, FileMode.Create);
                crytoStream = new CryptoStream(file, DbCrypto.GetEncrypter(), CryptoStreamMode.Write);

                var temp = ms.ToArray();
                crytoStream.Write(temp, 0, temp.Length);
                // FlushFinalBlock writes the last padded DES block; without it the file would end
                // short and fail to decrypt.
                crytoStream.FlushFinalBlock();
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                throw;
            }
            finally
            {

                if (file != null)
                {
                    file.Close();
                    file.Dispose();
                }

                if (crytoStream != null)
                {
                    crytoStream.Close();
                    crytoStream.Dispose();
                }

                ms.Close();
                ms.Dispose();
            }
        }
        #endregion
    }
}
