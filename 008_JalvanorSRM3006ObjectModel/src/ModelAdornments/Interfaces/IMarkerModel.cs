namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces
{
  public interface IMarkerModel
  {
    string Name { get; }
    /// <summary>
    /// X is a double and Y is a float; keep this precision split.
    /// </summary>
    double X { get; }          // Frequency or Return loss or time
    float Y { get; }           // SWR, magn. or power

    bool IsOn { get; set; }
  }
}
