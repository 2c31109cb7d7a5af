/*
 * Tags full trace parameters as safety-con parameters without adding members.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  public interface ITraceParamsSafetyCon : ITraceParams
  {
  }
}
