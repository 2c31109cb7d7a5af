using System;

using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    /// <summary> Represents a working set (here an instance) as being part of a set
    /// of working sets. </summary>
    [Serializable]
    public class Dataset : IDataset
    {
        /// <summary> Version of a derived working class. </summary>
        private readonly IVersionId _versionID = new VersionId(1, 1, 0);
        /// <summary> Here, number of sub-index the set of working sets is split in. </summary>
        private const int NumberSubindices = 0;
        /// <summary> Provides information for security aspect (f.e. corrupted datasets). </summary>
        [NonSerialized]
        private bool _isDatasetDataValid;
        /// <summary> Data that represent the header. </summary>
        protected readonly IDatasetHeader _datasetHeader;
        /// <summary> Provides additional information - mainly used for rendering purpose. </summary>
        private readonly IDatasetInfo _datasetInfo;


        /// <summary> Initializes an instance on base of several given arguments.
        /// Its header information used here will contain data from stream's
        /// begin of stream. </summary>
        public Dataset(IMeasurementFrame aMeasurementFrame,
                       IDatasetInfo      aDatasetInfo)
        {
            //read information from measurement frame to complete reference information
            var measurementFrameInfo = aMeasurementFrame.MeasurementFrameInfo;

            //using header information available in FrameData
            _datasetHeader = aMeasurementFrame.MeasurementFrameInfo.
                             DatasetHeaderLong.DatasetHeader;

            // The header comes from the measurement frame, while the caller supplies the dataset
            // info unchanged.
            _datasetInfo = aDatasetInfo;

            //known by convention
            _isDatasetDataValid = true;
        }

        public Dataset(ISubMeasurementTzm aSubMeasurementTzm)
        {
            IDeviceInfo deviceInfo = null;
            // The device name is a fixed constant. Serial number, calibration date and firmware
            // version come from the stored record.
            deviceInfo = new DeviceInfo(CommonStrings.DeviceName,
                                        aSubMeasurementTzm.DeviceSerialNumber,
                                        aSubMeasurementTzm.DeviceCalibrationDate,
                                        aSubMeasurementTzm.DeviceFirmwareVersion);

            // The measurement type and storing mode are converted from their device memory form
            // into model enums before the header is built.
            _datasetHeader = new DatasetHeader
                (
                    (IDatasetId)MeasurementTypeConvert.GetDataSetID(aSubMeasurementTzm.Info),
                    deviceInfo,
                    MeasurementTypeConvert.GetMeasurementType(aSubMeasurementTzm.Type),
                    0,
                    aSubMeasurementTzm.StoringDate,
                    SubMeasurementTypeConvert.GetStoringMode(aSubMeasurementTzm.StoringMode),
                    aSubMeasurementTzm.VoiceCommentAvailable
                );

            // No stream is passed here; the info is built from the record alone.
            _datasetInfo = new DatasetInfo(aSubMeasurementTzm, (System.IO.Stream)null);
            // Unlike the frame constructor, validity is taken from the record instead of being set
            // to true.
            _isDatasetDataValid = aSubMeasurementTzm.IsSubDataValid;
        }


        /// <summary> Represents information provided by the set of working sets this instance
        /// belongs to. </summary>
        public IDatasetHeader DatasetHeader
        {
            get { return _datasetHeader; }
        }

        public IDatasetInfo DatasetInfo
        {
            get { return _datasetInfo; }
        }

        /// <summary> Indicates whether the information within this working set is
        /// complete, consistent, etc. </summary>
		//set no longer protected or private because of IDataset way
        public bool IsDatasetDataValid
        {
            get { return _isDatasetDataValid; }
			// The field behind this is NonSerialized, so after deserialization it reads false
			// until it is set again.
			set { _isDatasetDataValid = value; }
        }

        /// <summary> Returns the instance's version. </summary>
        public IVersionId VersionID
        {
            get { return _versionID; }
        }
    }
}
