using System;
using Jalvanor.SRM3006.ObjectModel.ModelExtensions.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelExtensions.AttachedInfo
{
	/// <summary>
	/// class containing the position with name and description
	/// </summary>
	[Serializable]
	public class LocationDescriptionModel : ILocationDescriptionModel
	{
		private string _name;
		private string _description;
		private double _latitude;
		private double _longitude;
		private string _mapService;

		/// <summary>
		/// constructor
		/// </summary>
		public LocationDescriptionModel() 
		{ 
			// NaN marks the absence of a position. Test it with double.IsNaN, since NaN never
			// equals itself.
			SetValues( string.Empty, string.Empty, double.NaN, double.NaN, string.Empty );
		}

		/// <summary>
		/// constructor for <see cref="LocationDescriptionModel"/>
		/// </summary>
		/// <param name="aName">location name</param>
		/// <param name="aDescription">location description</param>
		/// <param name="aLatitude">latitude value in double format</param>
		/// <param name="aLongitude">longitude value in double format</param>
		/// <param name="aMapService">Mapservice <see cref="ILocationDescriptionModel"/></param>
		public LocationDescriptionModel( string aName, string aDescription, double aLatitude, double aLongitude, 
            string aMapService)
		{
			SetValues( aName, aDescription, aLatitude, aLongitude, aMapService );
		}

		public string Name { get { return ( _name ); } }
		public string Description { get { return ( _description ); } }
		public double Latitude { get { return ( _latitude ); } }
		public double Longitude { get { return ( _longitude ); } }
		public string MapService { get { return ( _mapService ); } }

		/// <summary>
		/// sets the values to the passed values.
		/// </summary>
		/// <param name="aName">location name</param>
		/// <param name="aDescription">location description</param>
		/// <param name="aLatitude">latitude value in double format</param>
		/// <param name="aLongitude">longitude value in double format</param>
		/// <param name="aMapService">Mapservice <see cref="ILocationDescriptionModel"/></param>
		public void SetValues( string aName, string aDescription, double aLatitude, double aLongitude, string aMapService )
		{
			// No range or null checks are made, so callers must keep latitude and longitude
			// sensible themselves.
			_name = aName;
			_description = aDescription;
			_latitude = aLatitude;
			_longitude = aLongitude;
			_mapService = aMapService;
		}
	}
}
