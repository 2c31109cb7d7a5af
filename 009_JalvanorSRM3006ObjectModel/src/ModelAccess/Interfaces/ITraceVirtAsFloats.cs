using System.Collections.Generic;

using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces {
  /// <summary>
  /// A virtual table row collection interface for spectrum ITraceValue.Values
  /// </summary>
  public interface ITraceVirtAsFloats : ITraceVirt<float, ITraceAsValues>
      , IList<float> {
    /// <summary>
    /// The indexer is read-only here, though IList still declares a setter.
    /// </summary>
    float this[int aRowIndex] {
      get;
    }
  }
}
