/*
 * Wraps a location-description model, exposing its values through read-only properties. Changes go
 * only through SetValues, which forwards them to the wrapped model and reports which fields
 * changed through the Changed event.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelExtensions.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.AttachedInfo
{
    public class LocationDescription : ILocationDescription, ILocationDescriptionModel
    {
        /// <summary>
        /// Holds every value this class exposes; the getters read from it directly, and nothing is
        /// cached here.
        /// </summary>
        private ILocationDescriptionModel _locationDescriptionModel;

        public event ModelChangeHandler Changed;

        public LocationDescription(ILocationDescriptionModel aLocationDescriptionModel)
        {
            _locationDescriptionModel = aLocationDescriptionModel;
        }

        public string Name
        {
            get { return _locationDescriptionModel.Name; }
        }

        public string Description
        {
            get { return _locationDescriptionModel.Description; }
        }

        public double Latitude
        {
            get { return _locationDescriptionModel.Latitude; }
        }

        public double Longitude
        {
            get { return _locationDescriptionModel.Longitude; }
        }

        public string MapService
        {
            get { return _locationDescriptionModel.MapService; }
        }

        /// <summary>
        /// Builds a comma-separated list of the fields that differ from the wrapped model. When
        /// none differ, nothing is written and no event is raised.
        /// </summary>
        public void SetValues(string aName, string aDescription, double aLatitude, double aLongitude, string aMapService)
        {
            string param = string.Empty;

            if (_locationDescriptionModel.Name != aName)
                param += "Name,";
            if (_locationDescriptionModel.Description != aDescription)
                param += "Description,";
            if (_locationDescriptionModel.Latitude != aLatitude)
                param += "Latitude,";
            if (_locationDescriptionModel.Longitude != aLongitude)
                param += "Longitude,";
            if (!_locationDescriptionModel.MapService.Equals(aMapService))
                param += "MapService,";
            
            // All five values are written together even if only one differs.
            if(param.Length > 0)
            {
                _locationDescriptionModel.SetValues(aName, aDescription, aLatitude, aLongitude, aMapService);
                if (Changed != null)
                {
                    // Drops the trailing comma. If only Name and Latitude changed, handlers
                    // receive "Name,Latitude".
                    Changed(param.Remove(param.Length - 1));
                }
            }
        }
    }
}
