/*
 * Binds the generic collection table to UMTS rows, read and written by row index.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces {
  public interface ITraceCollectionTableUmts
      : ITraceCollectionTable<ITraceCollection, ITraceCollectionRowUmts> {
    ITraceCollectionRowUmts this[int aRowIndex] { get; set; }
  }
}
