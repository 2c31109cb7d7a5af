/*
 * Extends the value-trace contract with a selected LTE signal type, LTE parameters and extra
 * analog and total values.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  /// <summary>
  /// Description of ITraceLte.
  /// </summary>
  public interface ITraceLte : ITraceAsValues
  {
    bool SignalSelected { get; }
    SignalTypes SignalType { get; }
    ITraceParamsLte TraceParamsLte { get; }

    IValuesLteAdditional ValuesLteAdditional { get; }
  }
}
