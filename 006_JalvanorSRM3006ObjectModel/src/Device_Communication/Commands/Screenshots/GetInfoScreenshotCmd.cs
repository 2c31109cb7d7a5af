using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Screenshots.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemoryFactories;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Common;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.DataLogger.GetCommands;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Screenshots
{
    /// <summary>
    /// Reads the info of one screenshot in the device memory ("SCR_INFO? n"). The reply is the
    /// measurement type, the storing mode, date and time, then the error code.
    /// Built with a database, the command adds a new screenshot entry to it; built with a
    /// screenshot already read, it checks that the device still holds the same screenshot.
    /// </summary>
    internal class GetInfoScreenshotCmd : Command
    {
        private const int LengthOfResponse = 5;

        private const int TypeIndex = 0;
        private const int StoreModeIndex = 1;
        private const int DateIndex = 2;
        private const int TimeIndex = 3;

        private readonly int _index;

        private readonly IDatabaseBase _db;

        private readonly string _deviceSerial;

        private IMeasurementNewScreenshotTzm _screenshot;

        /// <summary>
        /// Reads the info of screenshot aIndex into a new entry of aDb.
        /// </summary>
        internal GetInfoScreenshotCmd(IDatabaseBase aDb, int aIndex, string aDeviceSerial)
        {
            if (aDb == null)
            {
                throw new ArgumentException();
            }
            _db = aDb;
            _index = aIndex;
            _deviceSerial = aDeviceSerial;
            Tx = CommandStrings.GetScreenshotInfoCmd + " " + aIndex + EndOfCommand;
        }

        /// <summary>
        /// Checks that the screenshot at the index of aScreenshot has not changed on the device.
        /// </summary>
        internal GetInfoScreenshotCmd(IMeasurementNewScreenshotTzm aScreenshot)
            : base(aScreenshot)
        {
            if (aScreenshot == null)
            {
                throw new ArgumentException();
            }
            _screenshot = aScreenshot;
            _index = aScreenshot.Info.Index;
            Tx = CommandStrings.GetScreenshotInfoCmd + " " + _index + EndOfCommand;
        }

        public override bool validate()
        {
            if (!base.validate())
            {
                return false;
            }

            if (Fields.Length != LengthOfResponse)
            {
                return false;
            }

            MeasurementTypeTzm measType;
            if (!ValueConverterDeviceCommunication3006.GetMeasurementType(Fields[TypeIndex], out measType))
            {
                return Failed(TypeIndex);
            }

            StoringMode storeMode;
            if (!ValueConverterDeviceCommunication3006.GetStoreModeType(Fields[StoreModeIndex], out storeMode))
            {
                return Failed(StoreModeIndex);
            }

            DateTime dateTime;
            if (!ValueConverterDeviceCommunication3006.GetDateTime(Fields[DateIndex], Fields[TimeIndex], out dateTime))
            {
                return Failed(DateIndex);
            }

            try
            {
                if (_db == null)
                {
                    // Check only: the screenshot read before must still be the one at this index.
                    if (_screenshot.Type != measType || _screenshot.StoringMode != storeMode || _screenshot.StoringDate != dateTime)
                    {
                        _screenshot.IsMeasurementFrameOk = false;
                        return Failed(DateIndex);
                    }
                }
                else
                {
                    var factory = new MeasurementFactory();
                    _screenshot = factory.CreateMeasurementNewScreenshot(new IndexInfoTzm(_index, 0), _deviceSerial, measType);
                    if (_screenshot == null)
                    {
                        return false;
                    }
                    if (!_screenshot.TrySetStoringData(storeMode, dateTime))
                    {
                        _screenshot.IsMeasurementFrameOk = false;
                        return false;
                    }
                    if (!_db.TryAddScreenshot(_screenshot))
                    {
                        return false;
                    }
                }
                _screenshot.IsMeasurementFrameOk = true;
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                return false;
            }
            _isResponseValid = true;
            return true;
        }
    }
}
