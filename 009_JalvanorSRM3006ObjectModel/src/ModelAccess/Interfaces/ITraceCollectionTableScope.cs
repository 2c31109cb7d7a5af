/*
 * Binds the generic collection table to Scope rows, read and written by row index.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces {
  public interface ITraceCollectionTableScope
      : ITraceCollectionTable<ITraceCollection, ITraceCollectionRowScope> {
    ITraceCollectionRowScope this[int aRowIndex] { get; set; }
  }
}
