namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  /// <summary>
  /// Description of ITraceLevelRecorder.
  /// </summary>
  public interface ITraceLevelRecorder : ITraceAsValues
  {
    /// <summary>
    /// Exposes the level-recorder parameters alongside the values inherited from ITraceAsValues.
    /// </summary>
    ITraceParamsLevelRecorder TraceParamsLevelRecorder { get; }
  }
}
