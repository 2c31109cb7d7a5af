namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  /// <summary>
  /// Description of ITraceValueLte.
  /// </summary>
  public interface ITraceValueLte : ITraceValue
  {
  }
}
