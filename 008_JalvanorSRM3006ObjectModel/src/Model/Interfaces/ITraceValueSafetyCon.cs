/*
 * Trace value with a group name string and a NoiseFlag.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  public interface ITraceValueSafetyCon : ITraceValue
  {
    string GroupName { get; }

    NoiseFlag NoiseFlag { get; }
  }
}
