/*
 * Queries the device's identity and calibration data with DEV_INFO?, and in validate copies the
 * reply fields into the VersionInfo given to the constructor. The index constants fix which reply
 * field goes into which property. validate returns false for a short reply, for any date that
 * fails to parse, and for any exception while assigning. Only a full pass sets _isResponseValid.
 */
using Jalvanor.SRM3006.ObjectModel.Utilities;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData
{
    /// <summary>
    /// Class for processing the command "get device info".
    /// </summary>

    /// <summary>
    /// Sends a query for all maintenance data to the device.
    /// </summary>
    ///  < DEV_INFO?<cr>
    ///  > <Product name>,<Production ID>,<Serial Number>,<Device ID>,<FW Version>,<FW Date>,<Cal Date>,<Cal Due Date><cr>
    internal class GetDeviceInfoCmd : Command
    {
        /// <summary>
        /// Minimum field count; replies with more fields also pass, and the extra fields are
        /// ignored.
        /// </summary>
        private const int FieldSize = 9;
        private const int IndexProductName = 0;
        private const int IndexProductionId = 1;
        private const int IndexSerialNumber = 2;
        private const int IndexDeviceId = 3;
        private const int IndexFirmwareVersion = 4;
        private const int IndexFirmwareDate = 5;
        private const int IndexCalDate = 6;
        private const int IndexCalDueDate = 7;
        
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public GetDeviceInfoCmd(VersionInfo aVersionInfo)
            : base(aVersionInfo)
        {
            if (aVersionInfo == null)
            {
                throw new ArgumentException();
            }

            Tx = "DEV_INFO?" + EndOfCommand;
        }
       
        /// <summary>
        /// Validate the received "get device info" response.
        /// </summary>
        /// <returns>True if received data are valid, otherwise false.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool validate()
        {
            if (!base.validate())
            {
                return false;
            }

            // Checked before any indexing, so the Fields lookups below stay within the array.
            if (Fields.Length < FieldSize)
            {
                return false;
            }
            // parse
            VersionInfo versionInfo = Item as VersionInfo;
            if (versionInfo == null)
            {
                return false;
            }

            try
            {
                // parse, no wrong input, but bad device firmware!
                versionInfo.ProductName = Fields[IndexProductName];
                // Text fields are assigned before the dates are parsed, so a reply with a bad date
                // still leaves these properties updated while the dates keep their old values.
                versionInfo.ProductionId = Fields[IndexProductionId];
                versionInfo.SerialNumber = Fields[IndexSerialNumber];
                versionInfo.DeviceId = Fields[IndexDeviceId];
                versionInfo.FwVersionString = Fields[IndexFirmwareVersion];

                DateTime fwDateTime;
                // All three dates are parsed with the communication date provider and are written
                // only after each one succeeds.
                if (!DateTime.TryParse(Fields[IndexFirmwareDate], CommunicationFormatProvider.DateFormatProvider, DateTimeStyles.None, out fwDateTime))
                {
                    return false;
                }

                DateTime calDateTime;
                if (!DateTime.TryParse(Fields[IndexCalDate], CommunicationFormatProvider.DateFormatProvider, DateTimeStyles.None, out calDateTime))
                {
                    return false;
                }

                DateTime calDueDateTime;
                if (!DateTime.TryParse(Fields[IndexCalDueDate], CommunicationFormatProvider.DateFormatProvider, DateTimeStyles.None, out calDueDateTime))
                {
                    return false;
                }

                versionInfo.FwDate = fwDateTime;
                versionInfo.CalDate = calDateTime;
                versionInfo.CalDueDate = calDueDateTime;
            }
            catch (Exception ex)
            {
                // wrong device firmware!
                if (ex.Message.Equals("no valid Product Name"))
                {
                    // Set only when the exception message is exactly "no valid Product Name"; any
                    // other exception just fails validation.
                    _invalidDeviceDetected = true;
                }
                return false;
            }

            // Reached only when every field was assigned and every date parsed.
            _isResponseValid = true;
            return true;
        }
    }
}
