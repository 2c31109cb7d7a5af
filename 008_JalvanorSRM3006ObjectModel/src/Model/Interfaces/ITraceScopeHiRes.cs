/*
 * High-resolution scope trace whose parameters also carry the trace unit.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  public interface ITraceScopeHiRes : ITraceAsValues
  {
    ITraceParamsScopeHiRes TraceParamsScope { get; }
  }
}
