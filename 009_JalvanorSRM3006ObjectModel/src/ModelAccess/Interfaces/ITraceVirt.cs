/*
 * Lists V items; its own row indexer declares only a getter.
 */
using System.Collections.Generic;

using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces {
  public interface ITraceVirt<V, Y> : IList<V> {
    V this[int aRowIndex] {
      get;
    }
  }
}
