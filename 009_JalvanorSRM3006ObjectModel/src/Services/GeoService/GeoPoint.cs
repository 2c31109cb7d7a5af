/*
 * Immutable geographic point: the fields are set only by the constructors and read through
 * getter-only properties.
 */
namespace Jalvanor.SRM3006.ObjectModel.Services.GeoService
{
    public class GeoPoint : IGeoPoint
    {
		#region Attributes

		private double altitude;
		private double latitude;
		private double longitude;

		#endregion

		#region Properties

		public double Altitude
		{
			get
			{
				return altitude;
			}
		}

		public double Latitude
		{
			get
			{
				return latitude;
			}
		}

		public double Longitude
		{
			get
			{
				return longitude;
			}
		}

		#endregion Properties

		/// <summary>
		/// Altitude comes first in this overload, while the two-argument one starts with latitude
		/// and sets altitude to 0.0.
		/// </summary>
		public GeoPoint(double aAltitude, double aLatitude, double aLongitude)
		{
			altitude = aAltitude;
			latitude = aLatitude;
			longitude = aLongitude;
		}

		public GeoPoint(double aLatitude, double aLongitude)
		{
			altitude = 0.0;
			latitude = aLatitude;
			longitude = aLongitude;
		}
	}
}
