/*
 * Trace value carrying a NoiseFlag; it has the same shape as ITraceValueWithNf but is a separate
 * type.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  /// <summary>
  /// Description of ITraceValueSafety.
  /// </summary>
  public interface ITraceValueSafety : ITraceValue
  {
    NoiseFlag NoiseFlag { get; }
  }
}
