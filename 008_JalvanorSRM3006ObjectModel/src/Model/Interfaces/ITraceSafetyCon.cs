/*
 * Safety-con value trace that exposes its parameters as ITraceParamsSafetyCon.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  public interface ITraceSafetyCon : ITraceAsValues
  {
    ITraceParamsSafetyCon TraceParamsSafetyCon { get; }
  }
}
