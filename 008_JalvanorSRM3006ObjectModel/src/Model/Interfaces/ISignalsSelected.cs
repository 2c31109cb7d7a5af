using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  /// <summary>
  /// Signal types of the LTE cells that were selected in the measurement.
  /// </summary>
  public interface ISignalsSelected : IList<SignalTypes>
  {
  }
}
