/*
 * Reads a version "1.0" measurement database whose overview files are encrypted XML. Each one is
 * opened as a FileStream, wrapped in a decrypting CryptoStream and parsed in strict element order
 * with an XmlTextReader. The reader is one link in a chain: whenever it rejects a file or a
 * record, it passes the same request to its Successor. SetDatabaseFilename has to come first,
 * because every later call derives its paths from the stored filename. ReadInfoMeasurements then
 * fills the database's measurement list, ReadInfoSubMeasurements fills one measurement's
 * sub-measurements from that measurement's own overview file, and ReadSubMeasurement hands the
 * data itself to a reader chosen by sub-measurement type.
 */
namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Xml;

    using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
    using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
    using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety;
    using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum;
    using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts;

    internal class DatabaseReaderVersion1 : IDatabaseBaseChainReader, IDatabaseBaseReader, IMeasurementReader
    {
        #region Fields

        /// <summary>
        /// Set by SetDatabaseFilename even when this reader rejects the file. It stays empty until
        /// then, and all path helpers work from it.
        /// </summary>
        private string _dbFilename;
        /// <summary>
        /// Next reader in the chain. It may be null, and each delegation checks for null before
        /// calling it.
        /// </summary>
        private IDatabaseBaseReader _successor;
        #endregion
        #region Constructors and Destructors

        /// <summary>
        /// With no successor, a request this reader rejects ends here with false.
        /// </summary>
        public DatabaseReaderVersion1()
            : this(null)
        {
        }

        public DatabaseReaderVersion1(IDatabaseBaseReader successor)
        {
            _successor = successor;
            _dbFilename = String.Empty;
        }
        #endregion
        #region Public Methods
        #region IDatabaseBaseChainReader Members

        /// <summary>
        /// Returns true if this reader accepts the file as a version 1.0 DBOverview or if the
        /// successor accepts it. For example, a file with Version "2.0" is rejected here, but the
        /// result is still true if the successor takes it. Any exception, including a missing file,
        /// only makes this reader's own answer false. The finally block still closes the streams,
        /// stores the name and passes it to the successor.
        /// </summary>
        public bool SetDatabaseFilename(string dbFilename)
        {
            var result = false;
            FileStream fs = null;
            XmlTextReader reader = null;
            try
            {
                fs = CreateDbReader(dbFilename, out reader);

                result = CheckValidOverviewFile(reader);
            }
            catch
            {
                result = false;
            }
            finally
            {
                // Runs whether the check passed, failed or threw, so the file handle is released
                // before the successor opens the same file.
                CleanUpReader(reader, fs);
                _dbFilename = dbFilename;
                if (this.Successor != null)
                {
                    if (_successor.SetDatabaseFilename(dbFilename))
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        #endregion

        #region IDatabaseBaseReader Members

        /// <summary>
        /// Built purely from the stored filename, and no successor is consulted. Size is the
        /// overview file plus everything under the measurement base folder. Free space is that of
        /// the drive holding the database, or 0 if the drive cannot be queried.
        /// </summary>
        public IDatabaseInfo ReadDatabaseInfo()
        {
            var dbname = DbReaderWriterHelperVersion1.GetDbFilename(_dbFilename);
            var dbextDirectoryName = DbReaderWriterHelperVersion1.GetDbDirectory(_dbFilename);
            var dbextSize = GetDatabaseSize(_dbFilename);
            var dbextFreeSpace = GetFreeMemory(_dbFilename);

            IDatabaseInfo info = new Base.DatabaseInfo(dbname, dbextDirectoryName, dbextSize, dbextFreeSpace);

            return info;
        }

        /// <summary>
        /// Only a successful parse sets IsInfoMeasurementsRead. A rejected file or a malformed
        /// record sends the same db to the successor, and an exception thrown by the successor is
        /// turned into false.
        /// </summary>
        public bool ReadInfoMeasurements(IDatabaseBase db)
        {
            XmlTextReader reader;
            // CreateDbReader catches its own errors and returns null for both outputs. The parse
            // below then reports false on a null reader instead of throwing, and the request moves
            // on to the successor.
            var fs = CreateDbReader(_dbFilename, out reader);
            try
            {
                if (!ReadMeasurementsInOverview(reader, db))
                {
                    return this.Successor != null && Successor.ReadInfoMeasurements(db);
                }

                db.IsInfoMeasurementsRead = true;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                CleanUpReader(reader, fs);
            }
        }

        /// <summary>
        /// Each measurement has its own sub-overview file, whose path is derived from the database
        /// path and the measurement. The flow otherwise matches ReadInfoMeasurements: on success it
        /// sets IsInfoSubMeasurementsRead, and on rejection it passes to the successor.
        /// </summary>
        public bool ReadInfoSubMeasurements(IMeasurementNewTzm measurement)
        {
            FileStream fs = null;
            XmlTextReader reader = null;
            try
            {
                var filename = DbReaderWriterHelperVersion1.GetInfoSubMeasurementsFileName(_dbFilename, measurement);
                fs = CreateDbReader(filename, out reader);

                if (!ReadSubMeasurementsInOverview(reader, measurement))
                {
                    return this.Successor != null && Successor.ReadInfoSubMeasurements(measurement);
                }

                measurement.IsInfoSubMeasurementsRead = true;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                CleanUpReader(reader, fs);
            }
        }

        /// <summary>
        /// A fresh type-specific reader is picked from the runtime interface of sub. An unknown
        /// type or a null sub goes straight to the successor, and a type reader that returns false
        /// also falls back to it.
        /// </summary>
        public bool ReadSubMeasurement(ISubMeasurementTzm sub)
        {
            var reader = GetSubMeasurementReader(sub);
            if (reader == null)
            {
                // Successor is checked for null here, like the other reads.
                return this.Successor != null && Successor.ReadSubMeasurement(sub);
            }

            // The type reader is created new on every call, so it needs the database path before
            // it can read.
            reader.SetDatabaseFilename(_dbFilename);
            return reader.ReadSubMeasurement(sub) || (this.Successor != null && Successor.ReadSubMeasurement(sub));
        }

        #endregion
        #endregion
        #region Properties

        /// <summary>
        /// Settable so the chain can be assembled after construction. Setting it to null makes this
        /// reader the last link.
        /// </summary>
        public IDatabaseBaseReader Successor
        {
            get { return _successor; }

            set { _successor = value; }
        }

        #endregion
        #region Methods

        #region Private Methods
        /// <summary>
        /// Expects a Measurements root holding a FileInfo block, a NumberMeas element and then that
        /// many Measurement records. Every exception becomes false, which sends the request to the
        /// successor.
        /// </summary>
        private bool ReadMeasurementsInOverview(XmlTextReader reader, IDatabaseBase db)
        {
            try
            {
                // The list is cleared before the file type is checked. This means the db starts
                // empty even when this reader rejects the file, and a repeated read does not
                // duplicate entries.
                db.Measurements.ClearTzm();
                if (!CheckValidOverviewFile(reader))
                {
                    return false;
                }

                var numberMeasString = reader.ReadElementString("NumberMeas");
                int numberMeas;
                // The parse result is not checked. An unparsable NumberMeas leaves numberMeas at
                // 0, so no records are read and the closing Measurements tag must follow directly.
                int.TryParse(
                    numberMeasString,
                    DatabaseBaseVersion1FormatProviders.NumberStyle,
                    DatabaseBaseVersion1FormatProviders.NumberFormatProvider,
                    out numberMeas);

                for (var i = 0; i < numberMeas; i++)
                {
                    IMeasurementNewTzm meas;
                    ReadMeasurementInOverview(reader, out meas);
                    // A record with an unparsable Index or NumberSubs stops the whole read with
                    // false. Records added before it remain in db.
                    if (meas == null)
                    {
                        return false;
                    }

                    db.AddMeasurement(meas);
                }

                // Throws if more Measurement records remain than NumberMeas stated, and the catch
                // turns that into false.
                reader.ReadEndElement();

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads all nine child elements in a fixed order before converting any of them, so the
        /// file must list them in exactly this order. ReadElementString throws on any other element
        /// name. If Index or NumberSubs does not parse, the method returns with measurement null
        /// and leaves the closing tag unread, and the caller then stops.
        /// </summary>
        private void ReadMeasurementInOverview(XmlTextReader reader, out IMeasurementNewTzm measurement)
        {
            measurement = null;
            reader.ReadStartElement("Measurement");

            var indexString = reader.ReadElementString("Index");
            var numberSubsString = reader.ReadElementString("NumberSubs");
            var typeString = reader.ReadElementString("Type");
            var deviceString = reader.ReadElementString("Device");
            var storingModeString = reader.ReadElementString("StoringMode");
            var storingDateString = reader.ReadElementString("StoringDate");
            var voiceCommentAvailableString = reader.ReadElementString("VoiceCommentAvailable");
            var commentString = reader.ReadElementString("Comment");
            var gpsAvailableString = reader.ReadElementString("GpsAvailable");

            int index;
            if (!int.TryParse(indexString, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out index))
            {
                return;
            }

            int numberSubs;
            if (!int.TryParse(
                numberSubsString,
                DatabaseBaseVersion1FormatProviders.NumberStyle,
                DatabaseBaseVersion1FormatProviders.NumberFormatProvider,
                out numberSubs))
            {
                return;
            }

            var type = DbReaderWriterHelperVersion1.GetMeasurementTypeOutOfString(typeString);
            var indexInfo = new IndexInfoTzm(index, 1); // subindex (1) not relevant here
            measurement = new MeasurementNewTzm(indexInfo, deviceString, type);
            // Only the count stated in the overview is stored here. The sub-measurements
            // themselves are loaded later by ReadInfoSubMeasurements.
            measurement.NumberSubindices = numberSubs;

            var storingMode = DbReaderWriterHelperVersion1.GetStoringModeOutOfString(storingModeString);
            var storingDate = DbReaderWriterHelperVersion1.GetDateOutOfString(storingDateString);
            var voiceCommentAvailable = DbReaderWriterHelperVersion1.GetBooleanValueOutOfString(
                voiceCommentAvailableString);
            var gpsAvailable = DbReaderWriterHelperVersion1.GetBooleanValueOutOfString(gpsAvailableString);

            measurement.SetStoringData(storingMode, storingDate);
            measurement.VoiceCommentAvailable = voiceCommentAvailable;
            measurement.SetComment(commentString);
            measurement.GpsDataAvailable = gpsAvailable;
            reader.ReadEndElement();
        }

        /// <summary>
        /// Expects a Measurements root holding a FileInfo block of type SubOverview, a NumberSubs
        /// element and that many Measurement records. Unlike NumberMeas, an unparsable NumberSubs
        /// fails the read with false.
        /// </summary>
        private bool ReadSubMeasurementsInOverview(XmlTextReader reader, IMeasurementNewTzm measurement)
        {
            try
            {
                if (measurement == null)
                {
                    return false;
                }

                if (!CheckValidMeasurementOverviewFile(reader))
                {
                    return false;
                }

                var numberSubsString = reader.ReadElementString("NumberSubs");

                int numberSubs;
                if (!int.TryParse(
                    numberSubsString,
                    DatabaseBaseVersion1FormatProviders.NumberStyle,
                    DatabaseBaseVersion1FormatProviders.NumberFormatProvider,
                    out numberSubs))
                {
                    return false;
                }

                // The loop only counts records. Each sub-measurement's subindex comes from its own
                // Subindex element, not from i.
                for (var i = 1; i <= numberSubs; i++)
                {
                    ISubMeasurementTzm submeasurement;
                    if (!ReadSubMeasurementInOverview(reader, measurement, out submeasurement))
                    {
                        return false;
                    }

                    measurement.AddSubmeasurement(submeasurement);
                }

                reader.ReadEndElement();

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Combines the parent's index with the record's subindex; for example, parent Index 4 and
        /// Subindex 2 give IndexInfoTzm(4, 2). The device serial number also comes from the parent.
        /// Returns false for an unparsable subindex or a type with no sub-measurement class.
        /// </summary>
        private bool ReadSubMeasurementInOverview(
            XmlTextReader reader, IMeasurementNewTzm measurement, out ISubMeasurementTzm sub)
        {
            sub = null;
            if (measurement == null)
            {
                return false;
            }
            reader.ReadStartElement("Measurement");

            var subindexString = reader.ReadElementString("Subindex");
            var typeString = reader.ReadElementString("Type");
            var storingModeString = reader.ReadElementString("StoringMode");
            var storingDateString = reader.ReadElementString("StoringDate");

            int subindex;
            if (!int.TryParse(
                subindexString, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out subindex))
            {
                return false;
            }

            var type = DbReaderWriterHelperVersion1.GetMeasurementTypeOutOfString(typeString);
            var indexInfo = new IndexInfoTzm(measurement.Info.Index, subindex);

            sub = CreateSubMeasurement(indexInfo, type, measurement.DeviceSerialNumber);
            if (sub == null)
            {
                return false;
            }

            var storingMode = DbReaderWriterHelperVersion1.GetStoringModeOutOfString(storingModeString);
            var storingDate = DbReaderWriterHelperVersion1.GetDateOutOfString(storingDateString);
            sub.SetStoringData(storingMode, storingDate);
            reader.ReadEndElement();
            return true;
        }

        /// <summary>
        /// Only Spectrum, Safety and UMTS have sub-measurement classes. Any other type yields null,
        /// which fails the whole sub-overview read and passes the request to the successor.
        /// </summary>
        private ISubMeasurementTzm CreateSubMeasurement(
            IndexInfoTzm info, MeasurementTypeTzm type, string serial)
        {
            if (type == MeasurementTypeTzm.Spectrum)
            {
                return new SubMeasurementSpectrumTzm(info, serial);
            }

            if (type == MeasurementTypeTzm.Safety)
            {
                return new SubMeasurementSafetyEvaluationTzm(info, serial);
            }

            if (type == MeasurementTypeTzm.UMTS)
            {
                return new SubMeasurementUmtsAlritra(info, serial);
            }

            return null;
        }

        /// <summary>
        /// The FileStream is returned separately so CleanUpReader can still close it when the
        /// XmlTextReader was never created or throws on close. On any error, both outputs are null.
        /// </summary>
        private FileStream CreateDbReader(string dbFilename, out XmlTextReader reader)
        {
            try
            {
                var fs = new FileStream(dbFilename, FileMode.Open, FileAccess.Read);
                var cs = new CryptoStream(fs, DbCrypto.GetDecrypter(), CryptoStreamMode.Read);

                reader = new XmlTextReader(cs);
                // With no resolver, the reader does not fetch external resources such as DTDs or
                // entities referenced by the file.
                reader.XmlResolver = null;
                return fs;
            }
            catch
            {
                reader = null;
                return null;
            }
        }

        /// <summary>
        /// Consumes the opening Measurements tag and the FileInfo block, leaving the reader on the
        /// first element after them. The callers rely on that position. A root element with another
        /// name throws instead of returning false.
        /// </summary>
        private bool CheckValidOverviewFile(XmlTextReader reader)
        {
            if (reader == null)
            {
                return false;
            }
            reader.ReadStartElement("Measurements");
            if (!ReadFileInfo(reader, "DBOverview"))
            {
                return false;
            }

            return true;
        }

        private bool CheckValidMeasurementOverviewFile(XmlTextReader reader)
        {
            if (reader == null)
            {
                return false;
            }
            reader.ReadStartElement("Measurements");
            if (!ReadFileInfo(reader, "SubOverview"))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Filetype must equal expectedFiletype, and Version must be exactly "1.0", so a Version of
        /// "1.00" or " 1.0" is rejected. On a mismatch the method returns without consuming the
        /// rest of the block.
        /// </summary>
        private bool ReadFileInfo(XmlTextReader reader, string expectedFiletype)
        {
            reader.ReadStartElement("FileInfo");

            var fileTypeString = reader.ReadElementString("Filetype");
            if (fileTypeString != expectedFiletype)
            {
                return false;
            }

            var versionString = reader.ReadElementString("Version");
            if (versionString != "1.0")
            {
                return false;
            }

            reader.ReadEndElement();
            return true;
        }

        private IMeasurementReader GetSubMeasurementReader(
            ISubMeasurementTzm sub)
        {
            if (sub == null)
            {
                return null;
            }
            if (sub is Spectrum.Interfaces.ISubMeasurementSpectrumTzm)
            {
                return new MeasurementReaderVersion1Spectrum();
            }

            if (sub is Safety.Interfaces.ISubMeasurementSafetyTzm)
            {
                return new MeasurementReaderVersion1Safety();
            }

            if (sub is Umts.Interfaces.ISubMeasurementUmtsTzm)
            {
                return new MeasurementReaderVersion1Umts();
            }

            return null;
        }

        /// <summary>
        /// The file stream is closed separately so the handle is released even when closing the
        /// reader throws.
        /// </summary>
        private void CleanUpReader(XmlReader reader, Stream fs)
        {
            if (reader != null)
            {
                try
                {
                    reader.Close();
                }
                catch (CryptographicException)
                {
                    // A file rejected before its end leaves the decrypting stream unfinished; its
                    // close then fails on the padding, which must not escape the read.
                }
            }

            if (fs != null)
            {
                fs.Close();
            }
        }

        /// <summary>
        /// Free space of the drive that holds the database file. Any failure, such as an invalid or
        /// unavailable drive, gives 0.
        /// </summary>
        private long GetFreeMemory(string dbFilename)
        {
            var drivename = DbReaderWriterHelperVersion1.GetDrivename(dbFilename);
            try
            {
                var dbDrive = new DriveInfo(drivename);
                return dbDrive.TotalFreeSpace;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Worked example: a 2,048-byte overview file plus 10,000 bytes in the measurement folder
        /// tree gives 12,048.
        /// </summary>
        private long GetDatabaseSize(string dbFilename)
        {
            var file = new FileInfo(dbFilename);

            var path = DbReaderWriterHelperVersion1.GetMeasurementBaseFolderName(dbFilename);
            var dir = path;
            var dbDbSize = file.Length;
            var dbMeasSize = GetDirectorySize(dir);

            return dbDbSize + dbMeasSize;
        }

        /// <summary>
        /// Sums file sizes recursively. A missing folder counts as 0. An exception at any level
        /// returns 0 for that folder and drops what was already summed there, while sizes counted
        /// in sibling folders by the caller still stand.
        /// </summary>
        private long GetDirectorySize(string folder)
        {
            long mem = 0;
            try
            {
                if (!Directory.Exists(folder))
                {
                    return 0;
                }

                var files = Directory.GetFiles(folder);
                if (files != null)
                {
                    foreach (var file in files)
                    {
                        var fileInfo = new FileInfo(file);
                        mem += fileInfo.Length;
                    }
                }

                var dirs = Directory.GetDirectories(folder);
                if (dirs != null)
                {
                    foreach (var dir in dirs)
                    {
                        mem += GetDirectorySize(dir);
                    }
                }
            }
            catch
            {
                return 0;
            }

            return mem;
        }
        #endregion
        #endregion
    }
}
