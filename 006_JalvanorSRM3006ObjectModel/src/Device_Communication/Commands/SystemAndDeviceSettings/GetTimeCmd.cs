using System;
using System.Globalization;
using Jalvanor.SRM3006.ObjectModel.Utilities;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    /// <summary>
    /// Command to read the internal time from the device
    /// Only the time after an update is valid. Or to be exact the date is no valid date but belongs to the device default time.
    /// </summary>
    internal class GetTimeCmd : Command
    {
        /// <summary>
        /// The reply must split into exactly two fields, and the first one holds the time.
        /// </summary>
        private new const int ExpectedNumberFields = 2;
        private const int IndexDate = 0;
        private readonly VersionInfo _info;

        /// <summary>
        /// Standard constructor
        /// </summary>
        internal GetTimeCmd(VersionInfo info)
        {
            // info is required because validate writes the parsed time into it.
            if (info == null) throw new ArgumentException();
            _info = info;

            Tx = @"TIME?" + EndOfCommand;
        }

        /// <summary>
        /// Validate the response
        /// </summary>
        /// <returns></returns>
        public override bool validate()
        {
            // The reply is rejected when the base check fails, the field count is not two, or the
            // time does not parse.
            if (!base.validate()) return false;
            if (NumberFields != ExpectedNumberFields) return false;

            DateTime time;

            if (!CheckForValidDate(Fields[IndexDate], out time)) return false;

            // The year, month and day already in DeviceDate are kept and only the time of day is
            // replaced. For example, 2020-05-01 with 13:04:22 becomes 2020-05-01 13:04:22.
            _info.DeviceDate = new DateTime(_info.DeviceDate.Year, _info.DeviceDate.Month, _info.DeviceDate.Day, time.Hour,
                                                                                    time.Minute, time.Second);
            return true;
        }

        private bool CheckForValidDate(string timeString, out DateTime date)
        {
            // The format is exact 24-hour time, so "7:04:22" without a leading zero fails.
            return DateTime.TryParseExact(timeString, @"HH:mm:ss",
                CommunicationFormatProvider.NumberFormatProvider, DateTimeStyles.None, out date);
        }
    }
}
