/*
 * Tags full trace parameters as scope parameters; it adds no members.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  public interface ITraceParamsScope : ITraceParams
  {
  }
}
