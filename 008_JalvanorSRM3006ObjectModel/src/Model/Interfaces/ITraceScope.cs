namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  /// <summary>
  /// Description of ITraceScope.
  /// </summary>
  public interface ITraceScope : ITraceAsValues
  {
    /// <summary>
    /// Exposes the scope parameters alongside the values inherited from ITraceAsValues.
    /// </summary>
    ITraceParamsScope TraceParamsScope { get; }
  }
}
