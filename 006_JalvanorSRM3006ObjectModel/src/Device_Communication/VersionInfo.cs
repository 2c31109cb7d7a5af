/*
 * Holds a device's identification values: firmware version, protocol version, product name,
 * production id, serial number, device id and four dates. The validated string setters throw
 * ArgumentException on bad input and keep the previous value. Setting FwVersionString also derives
 * FwVersion and FwVersionExtension, which have no setters of their own. Dates and ProtocollVersion
 * are stored without checks.
 */
namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
    using System;
    using System.Text.RegularExpressions;

    using Jalvanor.SRM3006.ObjectModel.Common;

    public class VersionInfo : ItemBase
    {
        #region Constants

        private const string versionDetectionRegexString = "V";

        /// <summary>
        /// Three dot-separated numbers of one or two digits each, such as 1.2.3 or 10.02.33. The
        /// pattern is not anchored, so it matches anywhere in the string.
        /// </summary>
        private const string plainVersionRegexString = @"\d\d?\.\d\d?\.\d\d?";

        /// <summary>
        /// Same triple with a leading V, as in V1.2.3. It is also unanchored.
        /// </summary>
        private const string versionRegexString = @"V\d\d?\.\d\d?\.\d\d?";

        /// <summary>
        /// Matches the rest of the line and may match nothing, so a match attempt with it always
        /// succeeds.
        /// </summary>
        private const string extensionRegexString = ".*";

        #endregion

        #region Fields

        /// <summary>
        /// Kept exactly as given. FwVersion and FwVersionExtension are computed from it and change
        /// only together with it.
        /// </summary>
        private string _fwVersionString;

        private Version _fwVersion;

        private string _fwVersionExtension;

        private string _protocollVersion;

        private string _productName;

        private DateTime _deviceDate;

        private string _productionId;

        private string _serialNumber;

        private string _deviceId;

        private DateTime _fwDate;

        private DateTime _calDate;

        private DateTime _calDueDate;

        #endregion

        #region Properties

        #region Public Properties
        
        #region Firmware Versions
        /// <summary>
        /// Once CheckFirmwareVersion passes, both extractions find their matches, so all three
        /// firmware fields are updated together. For example, "V1.2.3 beta" gives FwVersion 1.2.3
        /// and FwVersionExtension " beta".
        /// </summary>
        public string FwVersionString
        {
            get
            {
                return _fwVersionString;
            }
            set
            {
                if (!(CheckFirmwareVersion(value)))
                {
                    throw new ArgumentException("no valid firmware version");
                }
                ExtractFwVersion(value);
                ExtractFwVersionExtension(value);
                _fwVersionString = value;
            }
        }
        /// <summary>
        /// The ".*" match starts at an offset equal to the length of the V match. For example,
        /// "V10.2.3-rc" matches "V10.2.3" (7 characters), giving the extension "-rc". Plain
        /// "V1.2.3" gives an empty extension.
        /// </summary>
        private void ExtractFwVersionExtension(string value)
        {
            var versionDetectionRegex = new Regex(versionRegexString);
            var vMatch = versionDetectionRegex.Match(value);
            if (!(vMatch.Success))
            {
                throw new ArgumentException();
            }
            var length = vMatch.Length;
            var extensionRegex = new Regex(extensionRegexString);
            var extensionMatch = extensionRegex.Match(value, length);
            if (!(extensionMatch.Success))
            {
                throw new ArgumentException();
            }
            _fwVersionExtension = extensionMatch.Value;
        }
        /// <summary>
        /// Takes the first dotted triple in the string. Version parses each part as an integer, so
        /// "V01.02.03" gives 1.2.3.
        /// </summary>
        private void ExtractFwVersion(string value)
        {
            var plainVersionRegex = new Regex(plainVersionRegexString);
            if (!(plainVersionRegex.Match(value).Success))
            {
                throw new ArgumentException();
            }
            var versionString = plainVersionRegex.Match(value).Value;
            _fwVersion = new Version(versionString);
        }
        public Version FwVersion
        {
            get
            {
                return _fwVersion;
            }
        }
        public string FwVersionExtension
        {
            get
            {
                return _fwVersionExtension;
            }
        }
        /// <summary>
        /// Rejects null, anything over 20 characters, and strings with no V-prefixed triple. For
        /// example, "V1.2" fails and "V1.2.3" passes.
        /// </summary>
        private bool CheckFirmwareVersion(string value)
        {
            if (value == null)
            {
                return false;
            }
            if (value.Length > 20)
            {
                return false;
            }
            var obj = new Regex(versionRegexString + extensionRegexString);
            var match = obj.Match(value);
            if (!(match.Success))
            {
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Stored without validation, so null and empty strings are accepted.
        /// </summary>
        public string ProtocollVersion
        {
            get
            {
                return _protocollVersion;
            }
            set
            {
                _protocollVersion = value;
            }
        }

        public string ProductName
        {
            get
            {
                return _productName;
            }
            set
            {
                if (!(CheckProductName(value)))
                {
                    throw new ArgumentException("no valid Product Name");
                }
                _productName = value;
            }
        }
        /// <summary>
        /// Product names must start with SELNONO- and have at most 15 characters.
        /// </summary>
        private bool CheckProductName(string value)
        {
            if (value == null)
            {
                return false;
            }
            if (value.Length > 15)
            {
                return false;
            }
            if (!(value.StartsWith("SELNONO-")))
            {
                return false;
            }
            return true;
        }

        public string ProductionId
        {
            get
            {
                return _productionId;
            }
            set
            {
                if (!(CheckProductionId(value)))
                {
                    throw new ArgumentException("no valid production id");
                }
                _productionId = value;
            }
        }
        /// <summary>
        /// Only null and lengths over 15 are rejected, so an empty string passes.
        /// </summary>
        private bool CheckProductionId(string value)
        {
            if (value == null)
            {
                return false;
            }
            if (value.Length > 15)
            {
                return false;
            }

            return true;
        }

        public string SerialNumber
        {
            get
            {
                return _serialNumber;
            }
            set
            {
                if (!(CheckSerialNumber(value)))
                {
                    throw new ArgumentException("no valid serial number");
                }
                _serialNumber = value;
            }
        }
        
        /// <summary>
        /// Same rule as the production id: not null and at most 15 characters, with the empty
        /// string allowed.
        /// </summary>
        private bool CheckSerialNumber(string value)
        {
            if (value == null)
            {
                return false;
            }
            if (value.Length > 15)
            {
                return false;
            }
            return true;
        }

        public string DeviceId
        {
            get
            {
                return _deviceId;
            }
            set
            {
                if (!(CheckDeviceId(value)))
                {
                    throw new ArgumentException("no valid device id");
                }
                _deviceId = value;
            }
        }
        /// <summary>
        /// Allows one character more than the serial number and production id, up to 16, and
        /// accepts the empty string.
        /// </summary>
        private bool CheckDeviceId(string value)
        {
            if (value == null)
            {
                return false;
            }
            if (value.Length > 16)
            {
                return false;
            }

            return true;
        }

        public DateTime FwDate
        {
            get
            {
                return _fwDate;
            }
            set
            {
                _fwDate = value;
            }
        }

        public DateTime CalDate
        {
            get
            {
                return _calDate;
            }
            set
            {
                _calDate = value;
            }
        }

        public DateTime CalDueDate
        {
            get
            {
                return _calDueDate;
            }
            set
            {
                _calDueDate = value;
            }
        }

        public DateTime DeviceDate
        {
            get
            {
                return _deviceDate;
            }
            set
            {
                _deviceDate = value;
            }
        }
        #endregion

        #endregion
        /// <summary>
        /// DeviceDate starts at the default DateTime value, DateTime.MinValue, and the other dates
        /// keep that same default until they are set.
        /// </summary>
        public VersionInfo()
        {
            _deviceDate = new DateTime();
        }

    }
}
