/*
 * Tags LTE parameters; it extends only the base contract, so there is no overdriven flag.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  public interface ITraceParamsLte : ITraceParamsBase
  {
  }
}
