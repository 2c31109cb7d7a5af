namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  /// <summary>
  /// Description of ITraceSpectrum.
  /// </summary>
  public interface ITraceSpectrum : ITraceAsValues
  {
    /// <summary>
    /// Exposes the spectrum parameters alongside the values inherited from ITraceAsValues.
    /// </summary>
    ITraceParamsSpectrum TraceParamsSpectrum { get; }
  }
}
