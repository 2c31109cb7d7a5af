/*
 * Queries the device date with DATE? and writes the parsed day into the VersionInfo given to the
 * constructor. validate accepts only a response with exactly two fields and parses the first with
 * the communication date format. The time of day already held in DeviceDate is kept, so only the
 * date part changes.
 */
using System;
using System.Globalization;
using Jalvanor.SRM3006.ObjectModel.Utilities;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    /// <summary>
    /// Gets the date of the device.
    /// </summary>
    internal class GetDateCmd : Command
    {
        #region Public Methods
        internal GetDateCmd(VersionInfo info)
        {
            if (null == info)
            {
                throw new ArgumentException();
            }

            _info = info;

            Tx = "DATE?" + EndOfCommand;
        }

        public override bool validate()
        {
            if (!base.validate())
            {
                return false;
            }

            // Two fields are expected, with the date at index 0; any other count fails without
            // calling Failed.
            if (NumberFields != ExpectedNumberFields)
            {
                return false;
            }

            DateTime dateString;
            if (!CheckForValidDate(Fields[IndexDate], out dateString))
            {
                return Failed(IndexDate);
            }
            // Only year, month and day come from the response; hour, minute and second are copied
            // from the current DeviceDate.
            _info.DeviceDate = new DateTime(dateString.Year, dateString.Month, dateString.Day, _info.DeviceDate.Hour , _info.DeviceDate.Minute, _info.DeviceDate.Second);

            return true;
        }
        #endregion

        #region Private Methods

        private bool CheckForValidDate(string dateString, out DateTime date)
        {
            return DateTime.TryParse(dateString, CommunicationFormatProvider.DateFormatProvider, DateTimeStyles.None, out date);
        }

        #endregion

        #region Fields

        private const int ExpectedNumberFields = 2;
        private const int IndexDate = 0;
        private readonly VersionInfo _info;

        #endregion
    }
}
