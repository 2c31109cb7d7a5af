/*
 * UMTS value trace with its own parameters and extra analog and total values, shaped like the LTE
 * trace.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  /// <summary>
  /// Description of ITraceUmts.
  /// </summary>
  public interface ITraceUmts : ITraceAsValues
  {
    ITraceParamsUmts TraceParamsUmts { get; }

    IValuesUmtsAdditional ValuesUmtsAdditional { get; }
  }
}
