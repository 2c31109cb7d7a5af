namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  /// <summary>
  /// Description of ITraceValueSpectrum.
  /// </summary>
  public interface ITraceValueSpectrum : ITraceValue
  {
  }
}
