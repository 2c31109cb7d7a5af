/*
 * Bundles a device part description with an antenna polarization. The constructor copies the
 * part's name, serial number and calibration date into the DevicePartInfo base, and also keeps the
 * passed object itself. Assigning the DevicePartInfo property later replaces only that kept object
 * and leaves the inherited values as they were.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class AntennaInfo : DevicePartInfo, IAntennaInfo
    {
        IDevicePartInfo _devicePartInfo;

        AntennaPolarization _polarization;

        /// <summary>
        /// aDevicePartInfo must not be null, because its members are read for the base call before
        /// this body runs.
        /// </summary>
        public AntennaInfo( IDevicePartInfo aDevicePartInfo, AntennaPolarization aPolarization )
            : base( aDevicePartInfo.Name, aDevicePartInfo.SerialNumber, aDevicePartInfo.CalibrationDate )
        {
            _devicePartInfo = aDevicePartInfo;
            _polarization = aPolarization;
        }

        #region IAntennaInfo

        #region IDevicePartInfo

        public IDevicePartInfo DevicePartInfo
        {
            get
            {
                return _devicePartInfo;
            }
            set
            {
                _devicePartInfo = value;
            }
        }

        #endregion

        public AntennaPolarization Polarization
        {
            get
            {
                return _polarization;
            }
            set
            {
                _polarization = value;
            }
        }
        #endregion
    }
}
