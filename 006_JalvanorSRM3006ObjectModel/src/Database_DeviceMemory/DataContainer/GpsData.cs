/*
 * Stores one GPS reading: status flag, quality, fix data, satellites in use, altitude, latitude
 * and longitude. Values enter through two setter pairs, one for general data and one for
 * coordinates. Each pair has a Try form that validates, records a localized LastError and returns
 * false, and a throwing form that calls the Try form and raises ArgumentException with that text.
 * Clone rebuilds a new instance through the setters, and Equals compares all seven properties
 * against another IGpsData.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer
{
    class GpsData : ItemTryParseBase, IGpsData
    {
        private GPSFlag                _gpsFlag;
        private GPSQuality             _gpsQuality;
        private GPSFixData             _gpsFix;
        private short                  _gpsSatellitesInUse;
        private double                 _gpsAltitude;
        private double                 _gpsLongitude;
        private double                 _gpsLatitude;
        /// <summary>
        /// Returns the Gps Flag
        /// </summary>
        public GPSFlag GpsFlag
        {
            get { return _gpsFlag; }
        }
        /// <summary>
        /// Returns the Gps Quality
        /// </summary>
        public GPSQuality GpsQuality
        {
            get { return _gpsQuality; }
        }
        /// <summary>
        /// Returns the Gps fix data
        /// </summary>
        public GPSFixData GpsFix
        {
            get { return _gpsFix; }
        }
        /// <summary>
        /// Returns the number of used satellites
        /// </summary>
        public short GpsSatellitesInUse
        {
            get { return _gpsSatellitesInUse; }
        }
        /// <summary>
        /// Returns the Gps altitude
        /// </summary>
        public double GpsAltitude
        {
            get { return _gpsAltitude; }
        }
   
        /// <summary>
        /// Returns the Gps latitude
        /// </summary>
        public double GpsLatitude
        {
            get { return _gpsLatitude; }
        }
        /// <summary>
        /// Returns the Gps longitude
        /// </summary>
        public double GpsLongitude
        {
            get { return _gpsLongitude; }
        } 

        /// <summary>
        /// Sets the general Gps Info
        /// </summary>
        public void SetGpsData(GPSFlag flag, GPSQuality quality, GPSFixData gpsFix, Int16 satellitesInUse)
        {
            // The ArgumentException message is the LastError text just written by the Try method.
            if(!TrySetGpsData(flag, quality, gpsFix, satellitesInUse))
                throw new ArgumentException(LastError);
        }
        /// <summary>
        /// Tries to set the general Gps Info
        /// </summary>
        public bool TrySetGpsData(GPSFlag flag, GPSQuality quality, GPSFixData gpsFix, Int16 satellitesInUse)
        {
            // The accepted satellite count is 0 to 36 inclusive. On failure nothing is assigned,
            // so the previous flag, quality and fix remain.
            if ((satellitesInUse < 0) || (satellitesInUse > 36))
            {
                this.LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_InvalidSatellitesNumber"), 0, 36);
                return false;
            }

            this._gpsFlag = flag;
            this._gpsQuality = quality;
            this._gpsFix = gpsFix;
            this._gpsSatellitesInUse = satellitesInUse;
            return true;
        }
       
        /// <summary>
        /// Sets the coordinates for the Gps data
        /// </summary>
        public void SetGpsCoordinates(double altitude, double latitude, double longitude)
        {
            if (!TrySetGpsCoordinates(altitude, latitude, longitude))
                throw new ArgumentException(LastError);
        }

        /// <summary>
        /// Tries to set the coordinates for the Gps data
        /// </summary>
        public bool TrySetGpsCoordinates(double altitude, double latitude, double longitude)
        {
            // Latitude is checked before longitude, and all three fields are assigned only after
            // both checks pass, so one bad value leaves the stored position untouched. Altitude
            // has no bound.
            if (!this.CheckLatitudeValue(latitude))
                return false;

            if (!this.CheckLongitudeValue(longitude))
                return false;

            this._gpsAltitude = altitude;
            this._gpsLongitude = longitude;
            this._gpsLatitude = latitude;

            return true;
        }

        private bool CheckLatitudeValue(double latitude)
        {
            // The bounds are ±90 × 100000, that is -9,000,000 to 9,000,000 inclusive, so 9,000,001
            // fails. The same two bounds are passed as the arguments of the localized message.
            if (latitude < -90.0*100000.0 || latitude > 90.0*100000.0)
            {
                LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_InvalidLatitudeValue"), -90.0*100000.0 , 90.0*100000.0);
                return false;
            }
            return true;
        }

        private bool CheckLongitudeValue(double longitude)
        {
            // Same pattern with ±180 × 100000, so values from -18,000,000 to 18,000,000 are
            // accepted.
            if (longitude < -180.0 * 100000.0|| longitude > 180.0*100000.0)
            {
                LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_InvalidLongitudeValue"), -180.0 * 100000.0, 180.0 * 100000.0);
                return false;
            }
            return true;
        }

        public object Clone()
        {
            // The throwing setters cannot fail here. The fields are only assigned after validation
            // or keep their default of zero, which lies inside every range.
            GpsData result = new GpsData();
            result.SetGpsCoordinates(GpsAltitude, GpsLatitude, GpsLongitude);
            result.SetGpsData(GpsFlag, GpsQuality, GpsFix, GpsSatellitesInUse);

            return result;
        }

        public bool Equals(IGpsData other)
        {
            if (other == null)
                return false;

            // Doubles are compared with exact equality, so coordinates that differ only by
            // rounding count as unequal.
            if (other.GpsAltitude != this.GpsAltitude)
                return false;
            if (other.GpsFix != this.GpsFix)
                return false;
            if (other.GpsFlag != this.GpsFlag)
                return false;
            if (other.GpsLatitude != this.GpsLatitude)
                return false;
            if (other.GpsLongitude != this.GpsLongitude)
                return false;
            if (other.GpsQuality != this.GpsQuality)
                return false;
            if (other.GpsSatellitesInUse != this.GpsSatellitesInUse)
                return false;

            return true;
        }
    }
}
