/*
 * Trace value paired with a NoiseFlag, whose default is Unchecked.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  public interface ITraceValueWithNf : ITraceValue
  {
    NoiseFlag NoiseFlag { get; }
  }
}
