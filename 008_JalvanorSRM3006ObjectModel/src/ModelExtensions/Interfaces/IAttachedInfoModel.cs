/*
 * Bundles a note, a location description and images; Init takes a GPS flag, latitude and
 * longitude.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelExtensions.Interfaces
{
  public interface IAttachedInfoModel
  {
    IAttachedNoteModel Note { get; }
    ILocationDescriptionModel Location { get; }
    IAttachedImagesModel Images { get; }

    void Init(GPSFlag aGpsFlag, double aLatitude, double aLongitude);
  }
}
