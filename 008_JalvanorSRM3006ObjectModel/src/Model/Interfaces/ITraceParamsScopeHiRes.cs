/*
 * Scope parameters that also expose the unit of the trace values.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  public interface ITraceParamsScopeHiRes : ITraceParamsScope, ITraceParams
  {
    SRMUnit TraceUnit { get; }
  }
}
