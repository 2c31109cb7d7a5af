namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  /// <summary>
  /// Description of ITraceSafety.
  /// </summary>
  public interface ITraceSafety : ITraceAsValues
  {
    /// <summary>
    /// Exposes the safety parameters alongside the values inherited from ITraceAsValues.
    /// </summary>
    ITraceParamsSafety TraceParamsSafety { get; }
  }
}
