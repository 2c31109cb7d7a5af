/*
 * Binds the generic collection table to Safety rows, read and written by row index.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
  public interface ITraceCollectionTableSafety
      : ITraceCollectionTable<ITraceCollection, ITraceCollectionRowSafety> {
    ITraceCollectionRowSafety this[int aRowIndex] { get; set; }
  }
}
