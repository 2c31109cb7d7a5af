/*
 * Describes one stored dataset with read-only values: its index and subindex, the recording
 * device, the measurement type, the subindex count, the storing date, the storing mode and whether
 * a voice comment exists. The full constructor and copy both build fresh DatasetId objects, and
 * copy also builds a fresh DeviceInfo, so a copy shares no id or device object with its source.
 * Two equality paths compare the same fields in the same order, one against this instance and one
 * as a comparer over two headers; neither looks at the voice comment flag.
 * IsMemberOfMeasurementSet asks a different question: whether a given header is the frame header
 * of the set this one belongs to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    /// <summary>
    /// model status description in datasets
    /// </summary>
    [Serializable]
    public class DatasetHeader : IDatasetHeader, IEquatable<IDatasetHeader>, IEqualityComparer<IDatasetHeader>
    {

        #region private fields

        private readonly IDatasetId _datasetId;

        private readonly IDeviceInfo _deviceInfo;

        private readonly MeasurementType _measurementType;

        private readonly int _numberOfSubindices;

        private readonly DateTime _storingDate;

        private readonly StoringMode _storingMode;

        private readonly bool _voiceCommentAvailable;

        #endregion


        #region constructor

        /// <summary>
        /// Leaves every field at its default: null id and device info, a zero subindex count,
        /// DateTime.MinValue and false. Members that read the id or device therefore need an
        /// instance built by the other constructor.
        /// </summary>
        public DatasetHeader()
        {
        }

        public DatasetHeader(IDatasetId aDatasetId, IDeviceInfo aDeviceInfo, MeasurementType aSubMeasurementType, int aNumberOfSubindices,
            DateTime aStoringDate, StoringMode aStoringMode, bool aVoiceCommentAvailable)
        {
            _deviceInfo = aDeviceInfo;
            // The id is rebuilt from Index and SubIndex rather than kept, so aDatasetId must not
            // be null. The device info, by contrast, is stored as the same reference the caller
            // passed.
            _datasetId = new DatasetId(aDatasetId.Index, aDatasetId.SubIndex);
            _numberOfSubindices = aNumberOfSubindices;
            _measurementType = aSubMeasurementType;
            _storingMode = aStoringMode;
            _storingDate = aStoringDate;
            _voiceCommentAvailable = aVoiceCommentAvailable;
        }

        #endregion


        #region IDatasetHeaderLong Members

        public IDatasetId DatasetId
        {
            get { return _datasetId; }
        }

        public IDeviceInfo DeviceInfo
        {
            get { return _deviceInfo; }
        }

        public MeasurementType MeasurementType
        {
            get { return _measurementType; }
        }

        public int NumberOfSubindices
        {
            get { return _numberOfSubindices; }
        }

        public DateTime StoringDate
        {
            get { return _storingDate; }
        }

        public StoringMode StoringMode
        {
            get { return _storingMode; }
        }

        public bool VoiceCommentAvailable
        {
            get { return _voiceCommentAvailable; }
        }
        #endregion


        #region IDatasetHeader Members


        /// <summary>
        /// Deep copies the id and the device info, and copies the enum, count, date and flag as
        /// values. It reads _deviceInfo members, so the header needs non-null device info.
        /// </summary>
        public IDatasetHeader copy()
        {
            IDatasetId newId = new DatasetId(_datasetId.Index, _datasetId.SubIndex);
            IDeviceInfo newDeviceInfo = new DeviceInfo(_deviceInfo.Name, _deviceInfo.SerialNumber, _deviceInfo.CalibrationDate, _deviceInfo.FirmwareVersion);
            IDatasetHeader newDatasetHeader = new DatasetHeader(newId, newDeviceInfo, this._measurementType, this._numberOfSubindices, _storingDate, _storingMode, this._voiceCommentAvailable);

            return newDatasetHeader;
        }

        /// <summary>
        /// The argument counts as the frame header when it has the same Index, SubIndex 0, and the
        /// same device Name and SerialNumber; this header's own SubIndex is not checked. Example:
        /// this header at Index 7, SubIndex 3 and a frame at Index 7, SubIndex 0 from the same
        /// device give true. A frame at Index 7, SubIndex 2 gives false.
        /// </summary>
        public bool IsMemberOfMeasurementSet(IDatasetHeader aDatasetHeaderForMeasurementFrame)
        {
            if (aDatasetHeaderForMeasurementFrame == null)
            {
                return false;
            }
            if (aDatasetHeaderForMeasurementFrame.DatasetId.Index != this.DatasetId.Index)
            {
                return false;
            }
            if (aDatasetHeaderForMeasurementFrame.DatasetId.SubIndex != 0)
            {
                return false;
            }
            if (aDatasetHeaderForMeasurementFrame.DeviceInfo.Name != this.DeviceInfo.Name)
            {
                return false;
            }
            if (aDatasetHeaderForMeasurementFrame.DeviceInfo.SerialNumber != this.DeviceInfo.SerialNumber)
            {
                return false;
            }
            return true;
        }
        #endregion


        #region IEquatable<IDatasetHeader> Members

        public bool Equals(IDatasetHeader other)
        {

            if (other == null)
            {
                return false;
            }
            if (other.DatasetId.Index != this.DatasetId.Index)
            {
                return false;
            }
            if (other.DatasetId.SubIndex != this.DatasetId.SubIndex)
            {
                return false;
            }
            // The device is compared only when both sides have one. If either side is null, the
            // device is skipped and the headers can still be equal. When DeviceInfo.Equals fails,
            // a matching Name and SerialNumber still count as the same device.
            if (other.DeviceInfo != null && this.DeviceInfo != null)
            {
                if (!other.DeviceInfo.Equals(this.DeviceInfo))
                {
                    if (other.DeviceInfo.Name != this.DeviceInfo.Name)
                    {
                        return false;
                    }
                    if (other.DeviceInfo.SerialNumber != this.DeviceInfo.SerialNumber)
                    {
                        return false;
                    }
                }
            }
            // VoiceCommentAvailable is never compared, so headers that differ only in that flag
            // are equal.
            if (other.MeasurementType != this.MeasurementType)
            {
                return false;
            }
            if (other.NumberOfSubindices != this.NumberOfSubindices)
            {
                return false;
            }
            if (other.StoringDate != this.StoringDate)
            {
                return false;
            }
            if (other.StoringMode != this.StoringMode)
            {
                return false;
            }
            return true;
        }

        #endregion


        #region IEqualityComparer<IDatasetHeader> Members


        public bool Equals(IDatasetHeader mine, IDatasetHeader other)
        {
            // Two nulls are equal, and one null against a header is unequal.
            if (mine == null || other == null)
            {
                return mine == other;
            }
            if (other.DatasetId.Index != mine.DatasetId.Index)
            {
                return false;
            }
            if (other.DatasetId.SubIndex != mine.DatasetId.SubIndex)
            {
                return false;
            }
            // Follows the same device rule as the single-argument Equals: it is skipped if either
            // side is null, and Name plus SerialNumber suffice when DeviceInfo.Equals fails.
            if (mine.DeviceInfo != null && other.DeviceInfo != null)
            {
                if (!other.DeviceInfo.Equals(mine.DeviceInfo))
                {
                    if (other.DeviceInfo.Name != mine.DeviceInfo.Name)
                    {
                        return false;
                    }
                    if (other.DeviceInfo.SerialNumber != mine.DeviceInfo.SerialNumber)
                    {
                        return false;
                    }
                }
            }
            if (other.MeasurementType != mine.MeasurementType)
            {
                return false;
            }
            if (other.NumberOfSubindices != mine.NumberOfSubindices)
            {
                return false;
            }
            if (other.StoringDate != mine.StoringDate)
            {
                return false;
            }
            if (other.StoringMode != mine.StoringMode)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hashes the lower-cased ToString text of the header, so string forms that differ only in
        /// letter case give the same hash.
        /// </summary>
        public int GetHashCode(IDatasetHeader mine)
        {
            return mine.ToString().ToLower().GetHashCode();
        }

        #endregion
    }
}
