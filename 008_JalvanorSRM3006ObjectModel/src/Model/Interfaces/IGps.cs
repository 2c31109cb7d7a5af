using System;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    /// <summary>
    /// Position values are meaningful only when GpsFlag is not No; with Frozen they hold the last
    /// position kept.
    /// </summary>
    public interface IGps : ICloneable, IEquatable<IGps>
    {

        /// <summary>
        /// Can take values "No", "Actual", "Frozen"
        /// </summary>
        GPSFlag GpsFlag { get; }


        /// <summary>
        /// Can take values "GPS", "DGPS"
        /// </summary>
        GPSQuality GpsQuality { get; }


        /// <summary>
        /// Can take values "3D", "2D"
        /// </summary>
        GPSFixData GpsFix { get; }


        /// <summary>
        /// Number of satellites used in determining the GPS position
        /// </summary>
        short GpsSatellitesInUse { get; }


        // The following elements describe the position at the time of measurement - it can also
        // mean taking the left value "frozen" in the fields.
        // Provided UTC is ok. To ensure the UTC, refer to IDatasetHeader for
        // reference.

        /// <summary>
        /// Natural quantity in meters
        /// </summary>
        double GpsAltitude { get; }

        /// <summary>
        /// Natural quantity in °
        /// </summary>
        double GpsLatitude { get; }

        /// <summary>
        /// Natural quantity in °
        /// </summary>
        double GpsLongitude { get; }
    }

}
