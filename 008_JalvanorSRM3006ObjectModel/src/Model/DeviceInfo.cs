/*
 * Describes a measuring device by name, serial number, calibration date and firmware version, and
 * compares such descriptions field by field. The name, serial number and date are held by the
 * DevicePartInfo base, and only the firmware version is stored here. The class acts both as an
 * equatable value and as an IEqualityComparer<IDeviceInfo>, so it can be handed to collections or
 * LINQ methods that need a comparer.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    /// <summary>
    /// class DeviceInfo
    /// </summary>
    [Serializable]
    public class DeviceInfo : DevicePartInfo, IDeviceInfo, IEquatable<IDeviceInfo>, IEqualityComparer<IDeviceInfo>
    {
        private readonly string _firmwareVersion;
        public DeviceInfo(string aName, string aSerialNumber, DateTime aCalibrationDate, string aFirmwareVersion) : base(aName, aSerialNumber, aCalibrationDate)
        {
            _firmwareVersion = aFirmwareVersion;
        }
        #region IDeviceInfo Members

        public string FirmwareVersion
        {
            get { return _firmwareVersion; }
        }
        /// <summary>
        /// Two infos are equal only when all four fields match. Strings compare with ==, which is
        /// ordinal and case-sensitive, so "ABC" and "abc" differ. A null argument yields false.
        /// </summary>
        public bool Equals(IDeviceInfo other)
        {
            // Check whether the compared object is null.
            if (ReferenceEquals(other, null)) return false;

            // Check whether the compared object holds the same data.
            if (!other.CalibrationDate.Equals(CalibrationDate)) return false;
            if (other.FirmwareVersion != _firmwareVersion) return false;
            if (other.Name != Name) return false;
            if (other.SerialNumber != SerialNumber) return false;
            return true;
        }

        #endregion
        #region IEqualityComparer<IDeviceInfo> Members

        public bool Equals(IDeviceInfo mine, IDeviceInfo other)
        {
            if (ReferenceEquals(other, null)) return false;

            // Check whether the compared object holds the same data.
            if (other.CalibrationDate != mine.CalibrationDate) return false;
            if (other.FirmwareVersion != mine.FirmwareVersion) return false;
            if (other.Name != mine.Name) return false;
            if (other.SerialNumber != mine.SerialNumber) return false;
            return true;
        }

        /// <summary>
        /// The hash comes from the lowercased ToString of the argument, so it depends on how that
        /// object formats itself.
        /// </summary>
        public int GetHashCode(IDeviceInfo mine)
        {
            return mine.ToString().ToLower().GetHashCode();
        }
        #endregion
    }
}
