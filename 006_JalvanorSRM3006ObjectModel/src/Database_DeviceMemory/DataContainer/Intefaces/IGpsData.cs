/*
 * Holds one GPS reading: flag, quality, fix dimension and satellite count, plus altitude, latitude
 * and longitude as doubles; it can be cloned and compared for equality.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces
{
	/// <summary>
	/// interface for gps data
	/// </summary>
	public interface IGpsData : ITryParsePattern, ICloneable, IEquatable<IGpsData>
	{
		GPSFlag GpsFlag { get; }

		GPSQuality GpsQuality { get; }

		GPSFixData GpsFix { get; }

		short GpsSatellitesInUse { get; }

		double GpsAltitude { get; }

		double GpsLatitude { get; }

		double GpsLongitude { get; }

		/// <summary>
		/// The status fields and the coordinates are written as two separate groups, each with its
		/// own setter and a bool-returning Try form.
		/// </summary>
		void SetGpsData(GPSFlag flag, GPSQuality quality, GPSFixData gpsFix, short satellitesInUse);

		bool TrySetGpsData(GPSFlag flag, GPSQuality quality, GPSFixData gpsFix, short satellitesInUse);

		void SetGpsCoordinates(double altitude, double latitude, double longitude);

		bool TrySetGpsCoordinates(double altitude, double latitude, double longitude);
	}

}
