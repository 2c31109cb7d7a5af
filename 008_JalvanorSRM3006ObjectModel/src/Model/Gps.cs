/*
 * Holds one GPS reading (altitude, latitude, longitude, fix type, flag, quality and satellite
 * count) as an immutable value. Every field is readonly and is set only by one of the two
 * constructors, and the IGps properties just return them. Clone rebuilds a new Gps from the
 * property values. Equals compares another IGps property by property, so a copy, or any other IGps
 * implementation with the same seven values, compares equal.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class Gps : IGps, ICloneable, IEquatable<IGps>
    {
        private readonly double _gpsAltitude;
        private readonly GPSFixData _gpsFix;
        private readonly GPSFlag _gpsFlag;
        private readonly double _gpsLatitude;
        private readonly double _gpsLongitude;
        private readonly GPSQuality _gpsQuality;
        private readonly short _gpsSatellitesInUse;

        /// <summary>
        /// Default reading: zero altitude, latitude, longitude and satellites, with a 2D fix, flag
        /// No and quality GPS.
        /// </summary>
        public Gps()
        {
            _gpsAltitude = 0.0;
            _gpsFix = GPSFixData._2D;
            _gpsFlag = GPSFlag.No;
            _gpsLatitude = 0.0;
            _gpsLongitude = 0.0;
            _gpsQuality = GPSQuality.GPS;
            _gpsSatellitesInUse = 0;
        }
        /// <summary>
        /// Stores each argument unchanged with no range check, so a latitude of 200.0 or a negative
        /// satellite count is kept as given.
        /// </summary>
        public Gps(double aGpsAltitude, GPSFixData aGpsFix, GPSFlag aGpsFlag, double aGpsLatitude, double aGpsLongitude,
                   GPSQuality aGpsQuality, short aGpsSatellitesInUse)
        {
            _gpsAltitude = aGpsAltitude;
            _gpsFix = aGpsFix;
            _gpsFlag = aGpsFlag;
            _gpsLatitude = aGpsLatitude;
            _gpsLongitude = aGpsLongitude;
            _gpsQuality = aGpsQuality;
            _gpsSatellitesInUse = aGpsSatellitesInUse;
        }
        #region IGps Members

        public double GpsAltitude
        {
            get
            {
                return _gpsAltitude;
            }
        }

        public GPSFixData GpsFix
        {
            get
            {
                return _gpsFix;
            }
        }

        public GPSFlag GpsFlag
        {
            get
            {
                return _gpsFlag;
            }
        }

        public double GpsLatitude 
        {
            get 
            {
                return _gpsLatitude;
            }
        }

        public double GpsLongitude
        {
            get
            {
                return _gpsLongitude;
            }
        }

        public GPSQuality GpsQuality 
        {
            get 
            {
                return _gpsQuality;
            }
        }

        public short GpsSatellitesInUse
        {
            get
            {
                return _gpsSatellitesInUse;
            }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Every field is a double, short or enum value, so the new instance shares no state with
        /// this one. The result is typed object to satisfy ICloneable, and callers must cast it
        /// back.
        /// </summary>
        public object Clone()
        {
            IGps gps = new Gps(GpsAltitude, GpsFix, GpsFlag, GpsLatitude, GpsLongitude, GpsQuality, GpsSatellitesInUse);
            return gps;
        }

        #endregion

        #region IEquatable<IGps> Members

        /// <summary>
        /// Returns false for null, and otherwise at the first property that differs, checked in
        /// declaration order. Doubles are compared with exact !=, so altitudes of 10.0 and
        /// 10.0000001 count as different.
        /// </summary>
        public bool Equals(IGps other)
        {
            if (other == null) 
            { 
                return false; 
            }
            if (other.GpsAltitude != this.GpsAltitude)
            {
                return false; 
            }
            if (other.GpsFix != this.GpsFix)
            {
                return false;
            }
            if (other.GpsFlag != this.GpsFlag)
            {
                return false;
            }
            if (other.GpsLatitude != this.GpsLatitude)
            {
                return false;
            }
            if (other.GpsLongitude != this.GpsLongitude)
            {
                return false;
            }
            if (other.GpsQuality != this.GpsQuality)
            {
                return false;
            }
            if (other.GpsSatellitesInUse != this.GpsSatellitesInUse)
            {
                return false;
            }
            return true;
        }

        #endregion
    }
}
