using Jalvanor.SRM3006.ObjectModel.Services.GeoService;

namespace Jalvanor.SRM3006.ObjectModel.Services.GeoService
{
    /// <summary>
    /// Location with GeoPoint.
    /// </summary>
    public interface ILocationGP
    {
        /// <summary>
        /// GeoPoint of this ILocatin.
        /// </summary>
        GeoPoint Site { get; }

        /// <summary>
        /// The Name of this ILocation.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets or sets the description of this location.
        /// </summary>
        string Description { get; set; }
    }
}
