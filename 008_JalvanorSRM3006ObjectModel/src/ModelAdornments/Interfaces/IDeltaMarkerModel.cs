namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces
{
  public interface IDeltaMarkerModel : IMarkerModel
  {
    // parameters belonging to Marker:
    float Ypercent { get; }    // additional parameter
  }
}
