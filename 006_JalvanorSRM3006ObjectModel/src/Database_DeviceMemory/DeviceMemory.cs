/*
 * Holds a device's serial number, model, calibration date and free-memory figure behind read-only
 * properties. Values change only through the two Try methods, whose return value tells whether the
 * new values were taken.
 */
using System;

using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
    [Serializable]
    public class DeviceMemory : DatabaseBase,
                                        IDeviceMemoryInternal
                                        
    {
        //###### private Members / Fields #####
        private string _serialNumber;
        private string _model;
        /// <summary>
        /// The constructor does not set this, so it holds the default DateTime value until
        /// TrySetDeviceInfo runs.
        /// </summary>
        private DateTime _calDate;
        private int _freeMemory;

        //##### CTOR #####
        public DeviceMemory()
        {

            _serialNumber = String.Empty;
            _model = String.Empty;
            _freeMemory = 0;
        }


        //##### IDeviceMemoryInternal Implementation #####
        //###### Getter ######
        public string SerialNumber
        {
            get { return _serialNumber; }
        }

        public string Model
        {
            get { return _model; }
        }
        public DateTime CalibrationDate
        {
            get { return _calDate; }
        }

        public int FreeMemory
        {
            get { return _freeMemory; }
        }

        //###### Methods ######
        public bool TrySetDeviceInfo(string serialNumber, string model, DateTime calDate)
        {
            // Arguments are stored as given, null included, and the method returns true in every
            // case.
            _serialNumber = serialNumber;
            _model = model;
            _calDate = calDate;
            return true;
        } 

        public bool TrySetFreeMemory(int freeMemory)
        {
            // Only 0 to 100 inclusive is accepted; for example 101 or -1 returns false and the
            // previous value stays.
            if (freeMemory < 0 || freeMemory > 100)
                return false;
            else
                _freeMemory = freeMemory;

          return true;
        }

      
    }
}
