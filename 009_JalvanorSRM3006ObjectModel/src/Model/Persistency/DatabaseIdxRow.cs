/*
 * Holds one row of the measurement-database index, keeping every value except the OK flag as a
 * string. A row can be built three ways: empty with defaults, from a CSV-style key/value
 * dictionary, or from an IMeasurementFrame. The "As..." properties parse those strings again on
 * every read. DatasetHeaderLong and MeasurementFrameSubset combine those parsed values into new
 * model objects. copy duplicates a row string for string, and Equals and EqualsEssentially compare
 * two rows field by field with different field sets.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Persistency.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Common;
using Jalvanor.SRM3006.ObjectModel.Services.ModelCsv;

namespace Jalvanor.SRM3006.ObjectModel.Model.Persistency
{
    /// <summary>
    /// All state lives in the fields below as strings and one bool, so serializing a row captures
    /// all of it.
    /// </summary>
    [Serializable]
    public class DatabaseIdxRow : IDatabaseIdxRow, IEquatable<IDatabaseIdxRow>
    {
        private string _doubletIndex;
        /// <summary>
        /// Kept as lower-case "true"/"false" by the constructors and the bool setter, because
        /// DatasetIdLong embeds it verbatim and EqualsEssentially compares it case-sensitively.
        /// </summary>
        private string _storedAsPartOfMeasurementSet;
        private string _measurementFrameDataType;
        /// <summary>
        /// The only field not stored as a string.
        /// </summary>
        private bool _isMeasurementFrameOk;
        private string _datasetId;
        private string _devName;
        private string _devSerialNumber;
        private string _devCalibrationDate;
        private string _devFirmwareVersion;
        private string _measurementType;
        private string _numberOfSubindices;
        private string _storingDateTime;
        private string _storingMode;
        private string _comment;
        /// <summary>
        /// Holds "True"/"False" as produced by Boolean.ToString, unlike the lower-case set flag.
        /// </summary>
        private string _voiceCommentAvailable;
        
        /// <summary>
        /// Creates an empty row. DoubletIndex, NumberOfSubindices and StoringMode start as "", so
        /// DoubletIndexAsInt, NumberOfSubindicesAsInt, StoringModeAsEnum and both builder
        /// properties throw until those fields are assigned.
        /// </summary>
        public DatabaseIdxRow()
        {
            _doubletIndex = "";
            _storedAsPartOfMeasurementSet = "false";
            _measurementFrameDataType = Model.Interfaces.MeasurementFrameDataType.Unknown.ToString();
            _isMeasurementFrameOk = false;
            // The default id is the one built from index 0 and subindex 0, in the same string form
            // DatasetIdAsDatasetId parses back.
            _datasetId = (new DatasetId(0, 0)).ToString();
            _devName = "";
            _devSerialNumber = "";
            _devCalibrationDate = "";
            _devFirmwareVersion = "";
            _measurementType = Model.Interfaces.MeasurementType.Unknown.ToString();
            _numberOfSubindices = "";
            _storingDateTime = "";
            _storingMode = "";
            _comment = "";
            _voiceCommentAvailable = Boolean.FalseString;
        }        
        
        /// <summary>
        /// Reads a row from a dictionary of CSV column names to values. MeasurementFrameDataType,
        /// Index, Device Name, Device Serial, Date, Time and Comment must be present, or the
        /// indexer throws. Subindices and Voice Comment Available are also required for Data frames
        /// in the cases below. Index and SubIndex must be integer text, or int.Parse throws
        /// FormatException.
        /// </summary>
        public DatabaseIdxRow(IDictionary<string, string> aDataList)
        {
            // Rows read from a dictionary always get doublet "0", the set flag "true" and an OK
            // frame, whatever the dictionary holds.
            _doubletIndex = "0";
            _storedAsPartOfMeasurementSet = "true";
            // Taken verbatim, so it must exactly match an enum member name for
            // MeasurementFrameDataTypeAsEnum and the Data comparisons below to work.
            _measurementFrameDataType = aDataList["MeasurementFrameDataType"];
            _isMeasurementFrameOk = true;
            var index = int.Parse(aDataList["Index"]);
            var subIndex = 0;
            // A missing SubIndex column means subindex 0.
            if (aDataList.ContainsKey("SubIndex"))
            {
                subIndex = int.Parse(aDataList["SubIndex"]);
            }
            _datasetId = (new DatasetId(index, subIndex)).ToString();
            _devName = aDataList["Device Name"];
            _devSerialNumber = aDataList["Device Serial"];

            // Writes a default calibration date into the caller's dictionary, so the caller sees
            // this added key afterwards. The default is DateTime's zero value, formatted by the
            // CSV converter and then converted to the model's stored form on the next line.
            if (!aDataList.ContainsKey("Device Cal.Date"))
            {
                aDataList["Device Cal.Date"] = CsvDbImportExportValueConverter.GetDateString(new DateTime());
            }
            _devCalibrationDate = CsvDbImportExportValueConverter.GetDateModelstring(aDataList["Device Cal.Date"]);
            if (aDataList.ContainsKey("Device FW Version"))
            {
                _devFirmwareVersion = aDataList["Device FW Version"];
            }
            else
            {
                _devFirmwareVersion = string.Empty;
            }
            // A missing Type column gives Unknown.
            if (aDataList.ContainsKey("Type"))
            {
                _measurementType = CsvDbImportExportValueConverter.GetMeasurementTypeOutOfString(aDataList["Type"]).ToString();
            }
            else
            {
                _measurementType = Model.Interfaces.MeasurementType.Unknown.ToString();
            }
            // Picks the subindex count by frame type and subindex. For a Data frame at subindex 0,
            // it is copied from the Subindices column, for example Index 5, no SubIndex and
            // Subindices "3" give "3". Any row with a nonzero subindex gets "0". A non-Data row at
            // subindex 0 gets "1".
            if (_measurementFrameDataType.Equals(Model.Interfaces.MeasurementFrameDataType.Data.ToString()))
            {
                if (subIndex == 0)
                {
                    _numberOfSubindices = aDataList["Subindices"];
                }
                else
                {
                    _numberOfSubindices = "0";
                }
            }
            else
            {
                if (subIndex == 0)
                {
                    _numberOfSubindices = "1";
                }
                else
                {
                    _numberOfSubindices = "0";
                }
            }

            // Like the calibration date, a missing store mode is added to the caller's dictionary.
            // It is added as Auto_Save rendered by the converter, so it is parsed back by the same
            // converter on the next line.
            if (!aDataList.ContainsKey("Store Mode"))
            {
                aDataList["Store Mode"] = CsvDbImportExportValueConverter.GetStoringModeString(Model.Interfaces.StoringMode.Auto_Save);
            }
            _storingMode = CsvDbImportExportValueConverter.GetStoringModeOutString(aDataList["Store Mode"]).ToString();
            DateTime cStoringDateTime=new DateTime();
            // Date and Time are combined into one DateTime and then stored in DateTimeConversions'
            // string form. StoringDateTimeAsDateTime reverses this.
            cStoringDateTime = CsvDbImportExportValueConverter.GetDateOutOfString(aDataList["Date"], aDataList["Time"]);
            _storingDateTime = DateTimeConversions.ConvertDateTime(cStoringDateTime);
            _comment = aDataList["Comment"];
            // Only Data frames read the voice-comment column. Every other frame type stores
            // "False" without looking for the key.
            if (_measurementFrameDataType.Equals(Model.Interfaces.MeasurementFrameDataType.Data.ToString()))
            {
                _voiceCommentAvailable = (CsvDbImportExportValueConverter.GetYesNoOutOfString(aDataList["Voice Comment Available"])).ToString();
            }
            else
            {
                _voiceCommentAvailable = Boolean.FalseString;
            }
        }        
            
        /// <summary>
        /// Uses the doublet index and set flag recorded in the frame's own info.
        /// </summary>
        public DatabaseIdxRow(IMeasurementFrame aMeasurementFrame) : this(aMeasurementFrame, aMeasurementFrame.MeasurementFrameInfo.StoredAsPartOfMeasurementSet, 
                                                          aMeasurementFrame.MeasurementFrameInfo.DoubletIndex)
        {
        }

        /// <summary>
        /// Copies every value from the frame, converting enums, numbers and dates to strings. Being
        /// protected, it lets derived classes pass a doublet index and set flag that differ from
        /// those in the frame info.
        /// </summary>
        protected DatabaseIdxRow(IMeasurementFrame aMeasurementFrame, bool aStoredAsPartOfMeasurementSet, int aDoubletIndex)
        {
            _doubletIndex = aDoubletIndex.ToString();
            // Boolean.ToString gives "True"/"False". Lowering it keeps the form equal to the
            // "true"/"false" written by the other constructors.
            _storedAsPartOfMeasurementSet = aStoredAsPartOfMeasurementSet.ToString().ToLower(CultureInfo.InvariantCulture);
            
            _measurementFrameDataType = aMeasurementFrame.MeasurementFrameDataType.ToString();
            _isMeasurementFrameOk = aMeasurementFrame.IsMeasurementFrameOk;
            _datasetId = aMeasurementFrame.MeasurementFrameInfo.DatasetId.ToString();
            _devName = aMeasurementFrame.MeasurementFrameInfo.DeviceInfo.Name;
            _devSerialNumber = aMeasurementFrame.MeasurementFrameInfo.DeviceInfo.SerialNumber;
            // Dates go through DateTimeConversions, so the DateTime-returning properties can parse
            // them back with the matching overload.
            _devCalibrationDate = DateTimeConversions.ConvertDateTime(aMeasurementFrame.MeasurementFrameInfo.DeviceInfo.CalibrationDate);
            _devFirmwareVersion = aMeasurementFrame.MeasurementFrameInfo.DeviceInfo.FirmwareVersion;
            _measurementType = aMeasurementFrame.MeasurementFrameInfo.MeasurementType.ToString();
            _numberOfSubindices = aMeasurementFrame.MeasurementFrameInfo.NumberOfSubindices.ToString();
            _storingDateTime = DateTimeConversions.ConvertDateTime(aMeasurementFrame.MeasurementFrameInfo.StoringDate);
            _storingMode = aMeasurementFrame.MeasurementFrameInfo.StoringMode.ToString();
            _comment = aMeasurementFrame.Comments.Comment;
            _voiceCommentAvailable = aMeasurementFrame.MeasurementFrameInfo.VoiceCommentAvailable.ToString();
        }

        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        public string DatasetId
        {
            get { return _datasetId; }
            set { _datasetId = value; }
        }

        /// <summary>
        /// The getter parses the stored string into a new DatasetId on each read. The setter
        /// rebuilds the id from Index and SubIndex, so the string always has DatasetId.ToString's
        /// form.
        /// </summary>
        public IDatasetId DatasetIdAsDatasetId
        {
            get { return (new DatasetId(_datasetId)); }
            set { _datasetId = (new DatasetId(value.Index, value.SubIndex)).ToString(); }
        }

        public string DatasetIdLong
        {
            // Joins id, doublet index and set flag with semicolons. For example, doublet "2" and
            // flag "false" give the id string followed by ";2;false".
            get { return _datasetId + ";" + _doubletIndex + ";" + _storedAsPartOfMeasurementSet; }
        }

        public IDatasetIdLong DatasetIdLongAsDatasetIdLong
        {
            get { return new DatasetIdLong(DatasetIdAsDatasetId, DoubletIndexAsInt, StoredAsPartOfMeasurementSetAsBool); }
            set
            {
                _datasetId = value.DatasetId.ToString();
                _doubletIndex = value.DoubletIndex.ToString();
                // Goes through the bool setter so the stored flag stays lower-case.
                StoredAsPartOfMeasurementSetAsBool = value.StoredAsPartOfMeasurementSet; 
            }
        }

        public string DevName
        {
            get { return _devName; }
            set { _devName = value; }
        }

        public string DevSerialNumber
        {
            get { return _devSerialNumber; }
            set { _devSerialNumber = value; }
        }

        public string DevCalibrationDate
        {
            get { return _devCalibrationDate; }
            set { _devCalibrationDate = value; }
        }

        /// <summary>
        /// Parsed on every read, so an empty or malformed date string fails here rather than when
        /// it was stored.
        /// </summary>
        public DateTime DevCalibrationDateAsDateTime
        {
            get { return DateTimeConversions.ConvertDateTime(_devCalibrationDate); }
        }

        public string DevFirmwareVersion
        {
            get { return _devFirmwareVersion; }
            set { _devFirmwareVersion = value; }
        }

        public string DoubletIndex
        {
            get { return _doubletIndex; }
            set { _doubletIndex = value; }
        }

        /// <summary>
        /// Convert.ToInt32 throws FormatException on "" (the default constructor's value) and on
        /// non-numeric text.
        /// </summary>
        public int DoubletIndexAsInt
        {
            get { return Convert.ToInt32(_doubletIndex); }
        }

        public bool IsMeasurementFrameOk
        {
            get { return _isMeasurementFrameOk; }
            set { _isMeasurementFrameOk = value; }
        }

        public string MeasurementFrameDataType
        {
            get { return _measurementFrameDataType; }
            set { _measurementFrameDataType = value; }
        }

        /// <summary>
        /// Case-sensitive parse: the string must match a member name exactly, and "" or an unknown
        /// name throws ArgumentException.
        /// </summary>
        public Model.Interfaces.MeasurementFrameDataType MeasurementFrameDataTypeAsEnum
        {
            get { return (Model.Interfaces.MeasurementFrameDataType)Enum.Parse(typeof(Model.Interfaces.MeasurementFrameDataType), _measurementFrameDataType, false); }
        }

        public string MeasurementType
        {
            get { return _measurementType; }
            set { _measurementType = value; }
        }

        public Model.Interfaces.MeasurementType MeasurementTypeAsEnum
      {
           get { return (Model.Interfaces.MeasurementType)Enum.Parse(typeof(Model.Interfaces.MeasurementType), _measurementType, false); }
        }

        public string NumberOfSubindices
        {
            get { return _numberOfSubindices; }
            set { _numberOfSubindices = value; }
        }
        
        /// <summary>
        /// The setter writes the decimal string form, which the getter parses back.
        /// </summary>
        public int NumberOfSubindicesAsInt
        {
            get { return Convert.ToInt32(_numberOfSubindices); }
            set { _numberOfSubindices = value.ToString(); }
        }

        public string StoredAsPartOfMeasurementSet
        {
            get { return _storedAsPartOfMeasurementSet; }
            set { _storedAsPartOfMeasurementSet = value; }
        }

        /// <summary>
        /// Convert.ToBoolean accepts either case, so "true" and "True" both read as true.
        /// </summary>
        public bool StoredAsPartOfMeasurementSetAsBool
        {
            get { return Convert.ToBoolean(_storedAsPartOfMeasurementSet); }
            set { _storedAsPartOfMeasurementSet = value.ToString().ToLower(CultureInfo.InvariantCulture); }
        }

        public string StoringDateTime
        {
            get { return _storingDateTime; }
            set { _storingDateTime = value; }
        }

        public DateTime StoringDateTimeAsDateTime
        {
            get { return DateTimeConversions.ConvertDateTime(_storingDateTime); }
        }

        public string StoringMode
        {
            get { return _storingMode; }
            set { _storingMode = value; }
        }

        public Model.Interfaces.StoringMode StoringModeAsEnum
        {
            get { return (Model.Interfaces.StoringMode)Enum.Parse(typeof(Model.Interfaces.StoringMode), _storingMode, false); }
        }

        public string VoiceCommentAvailable
        {
            get { return _voiceCommentAvailable; }
            set { _voiceCommentAvailable = value; }
        }

        /// <summary>
        /// The setter stores "True"/"False", the same form the frame constructor writes.
        /// </summary>
        public bool VoiceCommentAvailableAsBool
        {
            get { return Convert.ToBoolean(_voiceCommentAvailable); }
            set { _voiceCommentAvailable = value.ToString(); }
        }

        /// <summary>
        /// Builds a new header on every read from the typed properties. Any unparsable field, such
        /// as an empty storing mode, throws here.
        /// </summary>
        public IDatasetHeaderLong DatasetHeaderLong
        {
            get
            {
                //build a datasetHeaderLong out of *this
                IDeviceInfo cDeviceInfo = new DeviceInfo(DevName, DevSerialNumber, DevCalibrationDateAsDateTime, DevFirmwareVersion);
                IDatasetHeader cDatasetHeader = new DatasetHeader(DatasetIdAsDatasetId, cDeviceInfo, MeasurementTypeAsEnum, NumberOfSubindicesAsInt, StoringDateTimeAsDateTime, StoringModeAsEnum, VoiceCommentAvailableAsBool);
                IDatasetHeaderLong aDatasetHeaderLong = new DatasetHeaderLong(cDatasetHeader, DoubletIndexAsInt, StoredAsPartOfMeasurementSetAsBool);
               return aDatasetHeaderLong;
            }
        }

        /// <summary>
        /// Rebuilds a frame from the row's values alone. Comments gets a null stream, so only the
        /// comment text is carried over.
        /// </summary>
        public IMeasurementFrame MeasurementFrameSubset
        {
            get
            {
                //build a measurementFrame out of *this
                IDeviceInfo cDeviceInfo = new DeviceInfo(DevName, DevSerialNumber, DevCalibrationDateAsDateTime, DevFirmwareVersion);
                IMeasurementFrameInfo cMeasurementFrameInfo = new MeasurementFrameInfo(DatasetIdAsDatasetId, MeasurementTypeAsEnum, NumberOfSubindicesAsInt, cDeviceInfo, StoringModeAsEnum, StoringDateTimeAsDateTime, DoubletIndexAsInt, StoredAsPartOfMeasurementSetAsBool, VoiceCommentAvailableAsBool);
                IComments cComments = new Comments(Comment, (System.IO.Stream)null);
                IMeasurementFrame cMeasurementFrame = new MeasurementFrame(MeasurementFrameDataTypeAsEnum, cMeasurementFrameInfo, IsMeasurementFrameOk, cComments);
                return (cMeasurementFrame);
           }
        }
        
        /// <summary>
        /// Copies from the argument, not from this instance. A new default row is filled through
        /// the string properties, so every field, including the OK flag and voice-comment flag, is
        /// copied as is without parsing or validation.
        /// </summary>
        public IDatabaseIdxRow copy(IDatabaseIdxRow aDatabaseIdxRow)
        {
            var cDatabaseIdxRow = new DatabaseIdxRow();
            cDatabaseIdxRow.Comment = aDatabaseIdxRow.Comment;
            cDatabaseIdxRow.DatasetId = aDatabaseIdxRow.DatasetId;
            cDatabaseIdxRow.DevCalibrationDate = aDatabaseIdxRow.DevCalibrationDate;
            cDatabaseIdxRow.DevFirmwareVersion = aDatabaseIdxRow.DevFirmwareVersion;
            cDatabaseIdxRow.DevName = aDatabaseIdxRow.DevName;
            cDatabaseIdxRow.DevSerialNumber = aDatabaseIdxRow.DevSerialNumber;
            cDatabaseIdxRow.DoubletIndex = aDatabaseIdxRow.DoubletIndex;
            cDatabaseIdxRow.MeasurementFrameDataType = aDatabaseIdxRow.MeasurementFrameDataType;
            cDatabaseIdxRow.IsMeasurementFrameOk = aDatabaseIdxRow.IsMeasurementFrameOk;
            cDatabaseIdxRow.MeasurementType = aDatabaseIdxRow.MeasurementType;
            cDatabaseIdxRow.NumberOfSubindices = aDatabaseIdxRow.NumberOfSubindices;
            cDatabaseIdxRow.StoredAsPartOfMeasurementSet = aDatabaseIdxRow.StoredAsPartOfMeasurementSet;
            cDatabaseIdxRow.StoringDateTime = aDatabaseIdxRow.StoringDateTime;
            cDatabaseIdxRow.StoringMode = aDatabaseIdxRow.StoringMode;
            cDatabaseIdxRow.VoiceCommentAvailable = aDatabaseIdxRow.VoiceCommentAvailable;
            return cDatabaseIdxRow;
        }

        /// <summary>
        /// Copies this instance by passing itself to the overload above.
        /// </summary>
        public IDatabaseIdxRow copy()
        {
            return this.copy(this);
        }

        /// <summary>
        /// Checks fields in a fixed order and returns false at the first difference. Calibration
        /// date, firmware version, OK flag and voice-comment flag are not compared. Strings use
        /// ordinal !=, except the set flag, which is lower-cased on both sides so "True" matches
        /// "true".
        /// </summary>
        public bool Equals(IDatabaseIdxRow other)
        {
            if (other == null)
            {
                return false;
            }
            if (other.Comment != Comment)
            {
                return false;
            }
            // Both sides parse their id strings through DatasetIdAsDatasetId before their
            // subindices are compared.
            if (other.DatasetIdAsDatasetId.SubIndex != DatasetIdAsDatasetId.SubIndex)
            {
                return false;
            }
            if (other.DevName != DevName)
            {
                return false;
            }
            if (other.DevSerialNumber != DevSerialNumber)
            {
                return false;
            }
            if (other.DoubletIndex != DoubletIndex)
            {
                return false;
            }
            if (other.MeasurementFrameDataType != MeasurementFrameDataType)
            {
                return false;
            }
            if (other.MeasurementType != MeasurementType)
            {
                return false;
            }
            if (other.NumberOfSubindices != NumberOfSubindices)
            {
                return false;
            }
            if (other.StoredAsPartOfMeasurementSet.ToLower(CultureInfo.InvariantCulture) != StoredAsPartOfMeasurementSet.ToLower(CultureInfo.InvariantCulture))
            {
                return false;
            }
            if (other.StoringDateTime != StoringDateTime)
            {
                return false;
            }
            if (other.StoringMode != StoringMode)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Like Equals, but it ignores DoubletIndex and NumberOfSubindices and compares the set
        /// flag case-sensitively. So rows differing only in doublet "0" versus "1" are essentially
        /// equal but not Equal, while "True" versus "true" makes them differ here.
        /// </summary>
        public bool EqualsEssentially(IDatabaseIdxRow other)
        {
            if (other == null)
            {
                return false;
            }
            if (other.Comment != Comment)
            {
                return false;
            }
            if (other.DatasetIdAsDatasetId.SubIndex != DatasetIdAsDatasetId.SubIndex)
            {
                return false;
            }
            if (other.DevName != DevName)
            {
                return false;
            }
            if (other.DevSerialNumber != DevSerialNumber)
            {
                return false;
            }
            if (other.MeasurementFrameDataType != MeasurementFrameDataType)
            {
                return false;
            }
            if (other.MeasurementType != MeasurementType)
            {
                return false;
            }
            if (other.StoredAsPartOfMeasurementSet != StoredAsPartOfMeasurementSet)
            {
                return false;
            }
            if (other.StoringDateTime != StoringDateTime)
            {
                return false;
            }
            if (other.StoringMode != StoringMode)
            {
                return false;
            }
            return true;
        }

    }
}
