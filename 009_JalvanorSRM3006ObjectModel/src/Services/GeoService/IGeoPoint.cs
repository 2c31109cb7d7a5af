namespace Jalvanor.SRM3006.ObjectModel.Services.GeoService
{
    /// <summary>
    /// Ganze GeoPoint, außer Name
    /// </summary>
    public interface IGeoPoint
    {
        /// <summary>
        /// Only the coordinates; the location name is held elsewhere.
        /// </summary>
        double Altitude { get; }

        double Latitude { get; }

        double Longitude { get; }
    }
}
