/*
 * Holds a device part's calibration date and serial number, and the extended subclass adds a
 * firmware version. Validation failures are reported through LastError and a false result instead
 * of exceptions. Both types make copies through a virtual CreateNew factory, so the base Clone
 * returns the right subclass, and the subclass Clone then fills in its own field. Equality
 * compares date and serial, and the extended type also requires the other object to carry the same
 * firmware version.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer
{
    internal class DevicePartInfo : ItemTryParseBase, IDevicePartInfoTzm
    {
        /// <summary>
        /// Upper bound on the serial length checked by CheckValidSerialNumber, so a 16-character
        /// serial is refused.
        /// </summary>
        private const int maxSerialStringLength = 15;

        private DateTime _calibrationDate;
        private string _serialNumber;

        internal DevicePartInfo()
        {
            this._calibrationDate = new DateTime();
            this._serialNumber = string.Empty;
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
        }

        public DateTime CalibrationDate
        {
            get { return _calibrationDate; }
        }

        public bool TrySetInfo(DateTime calibrationDate, string serialNumber)
        {
            if (!this.CheckValidSerialNumber(serialNumber))
            {
                return false;
            }
            this._calibrationDate = calibrationDate;
            // A serial can be set only once. After a non-empty serial is stored, only the
            // identical string is accepted again, so re-sending the same serial succeeds while a
            // different one returns false.
            if (!string.IsNullOrEmpty(this._serialNumber))
            {
                if (this._serialNumber != serialNumber)
                {
                    return false;
                }
            }
            this._serialNumber = serialNumber;
            return true;
        }

        /// <summary>
        /// Null and over-length serials fail with a localized LastError, while an empty string
        /// passes.
        /// </summary>
        private bool CheckValidSerialNumber(string serialNumber)
        {
            if (serialNumber == null)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_NullItem");
                return false;
            }
            if (serialNumber.Length > maxSerialStringLength)
            {
                LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"), maxSerialStringLength);
                return false;
            }
            return true;
        }


        public virtual object Clone()
        {
            // CreateNew is virtual, so calling this on a subclass instance yields a subclass copy
            // that is then filled with date and serial.
            IDevicePartInfoTzm result = CreateNew();
            result.TrySetInfo(this.CalibrationDate, this.SerialNumber);
            return result;
        }

        public virtual IDevicePartInfoTzm CreateNew()
        {
            return new DevicePartInfo();
        }

        public virtual bool Equals(IDevicePartInfoTzm other)
        {
            if (other == null)
                return false;

            if (other.CalibrationDate.Equals(this.CalibrationDate) == false)
                return false;

            if (other.SerialNumber != this.SerialNumber)
                return false;

            return true;
        }
    }

    internal class ExtendedDevicePartInfo : DevicePartInfo, IExtendedDevicePartInfo
    {

        private string _firmwareVersion;

        internal ExtendedDevicePartInfo()
        {
            this._firmwareVersion = string.Empty;
        }

        /// <summary>
        /// The firmware version is stored only when the base date and serial step succeeds. The
        /// firmware string itself goes through no length or null check.
        /// </summary>
        public bool TrySetInfo(DateTime calibrationDate, string serialNumber, string firmwareVersion)
        {
            if (!TrySetInfo(calibrationDate, serialNumber))
                return false;

            this._firmwareVersion = firmwareVersion;
            return true;
        }

        public string FirmwareVersion
        {
            get { return _firmwareVersion; }
        }

        public override object Clone()
        {
            // The base Clone has already copied date and serial into the instance made by the
            // overridden CreateNew. The cast yields null only if CreateNew is overridden to return
            // some other type.
            ExtendedDevicePartInfo result = base.Clone() as ExtendedDevicePartInfo;
            if (result == null)
                return result;

            result._firmwareVersion = FirmwareVersion;

            return result;
        }

        public override bool Equals(IDevicePartInfoTzm other)
        {
            if (!base.Equals(other))
                return false;

            // An extended part is never equal to an object without a firmware version, even when
            // date and serial match.
            IExtendedDevicePartInfo extendedOther = other as IExtendedDevicePartInfo;
            if (extendedOther == null)
                return false;

            if (extendedOther.FirmwareVersion != this.FirmwareVersion)
                return false;

            return true;
        }

        public override IDevicePartInfoTzm CreateNew()
        {
            return new ExtendedDevicePartInfo();
        }
    }
}
