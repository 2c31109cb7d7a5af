/*
 * Holds a version id and a list of database index rows, and turns one index row into a measurement
 * frame info. Rows are appended through add or replaced wholesale through the DatabaseIdxList
 * setter. createNewMeasurementFrameInfo reads each value through the row's typed accessors.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Persistency.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model.Persistency
{
    [Serializable]
    public class DatabaseIdx : Interfaces.IDatabaseIdx
    {
        private IVersionId _versionId;
        private IDatabaseIdxList _databaseIdList;

        #region .ctor
        /// <summary>
        /// Every new index starts with an empty DatabaseIdxList and keeps the version id it was
        /// given for its whole life.
        /// </summary>
        public DatabaseIdx(IVersionId aVersionId)
        {
            _databaseIdList = new DatabaseIdxList();
            _versionId = aVersionId;
        } 
        #endregion
        #region IDatabaseIdx iface
        /// <summary>
        /// Appends without any duplicate check; DatabaseCopyDescriptor.Add does that check before
        /// calling here.
        /// </summary>
        public void add(IDatabaseIdxRow aDatabaseIdxRow)
        {
            _databaseIdList.Add(aDatabaseIdxRow);
        }

        public IMeasurementFrameInfo createNewMeasurementFrameInfo(IDatabaseIdxRow aDatabaseIdxRow)
        {
            // The row's frame data type must be a defined MeasurementFrameDataType value,
            // otherwise an ArgumentException with no message is thrown before any other field is
            // read.
            if (Enum.IsDefined(typeof(MeasurementFrameDataType), aDatabaseIdxRow.MeasurementFrameDataType))
            {
                MeasurementFrameDataType measurementFrameSubType = aDatabaseIdxRow.MeasurementFrameDataTypeAsEnum;
            }
            else
            {
                throw new ArgumentException();
            }

            IDatasetId datasetId = aDatabaseIdxRow.DatasetIdAsDatasetId;
            // Device name, serial, calibration date and firmware from the row are bundled into one
            // DeviceInfo, which the frame info then carries.
            IDeviceInfo deviceInfo = new DeviceInfo(aDatabaseIdxRow.DevName, aDatabaseIdxRow.DevSerialNumber, aDatabaseIdxRow.DevCalibrationDateAsDateTime, aDatabaseIdxRow.DevFirmwareVersion);
            IMeasurementFrameInfo newMeasurementFrameInfo =
                new MeasurementFrameInfo(datasetId, aDatabaseIdxRow.MeasurementTypeAsEnum, aDatabaseIdxRow.NumberOfSubindicesAsInt, deviceInfo, aDatabaseIdxRow.StoringModeAsEnum, aDatabaseIdxRow.StoringDateTimeAsDateTime, aDatabaseIdxRow.DoubletIndexAsInt, aDatabaseIdxRow.StoredAsPartOfMeasurementSetAsBool, aDatabaseIdxRow.VoiceCommentAvailableAsBool);
            return newMeasurementFrameInfo;
        }
        #endregion

        #region attributes
        public IDatabaseIdxList DatabaseIdxList
        {
            get { return _databaseIdList; }
            // Replaces the whole list, and can set it to null; DatabaseCopyDescriptor.Add checks
            // for null before using it.
            set { _databaseIdList = value; }
        }

        public IVersionId VersionId
        {
            get { return _versionId; }
        }
        #endregion
    }
}
