/*
 * A named place with description, coordinates and map service name, all written through one
 * SetValues call.
 */
namespace Jalvanor.SRM3006.ObjectModel.ModelExtensions.Interfaces
{
  public interface ILocationDescriptionModel
  {
    string Name { get; }
    string Description { get; }
    double Latitude { get; }
    double Longitude { get; }
    string MapService { get; }
    void SetValues(string aName, string aDescription, double aLatitude, double Longitude, string aMapService);
  }
}
