using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  /// <summary>
  /// Distinct signal types found in the traces of a measurement.
  /// </summary>
  public interface ISignalsUsed : IList<SignalTypes>
  {
  }
}
