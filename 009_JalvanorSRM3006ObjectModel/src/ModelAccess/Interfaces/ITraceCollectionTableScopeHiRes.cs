/*
 * Binds the generic collection table to ScopeHiRes rows, each read and written by row index.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces {
  public interface ITraceCollectionTableScopeHiRes
      : ITraceCollectionTable<ITraceCollection, ITraceCollectionRowScopeHiRes> {
    ITraceCollectionRowScopeHiRes this[int aRowIndex] { get; set; }
  }
}
