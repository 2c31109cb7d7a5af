/*
 * Binds the generic collection table to SafetyCon rows, read and written by row index.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces {
  public interface ITraceCollectionTableSafetyCon
      : ITraceCollectionTable<ITraceCollection, ITraceCollectionRowSafetyCon> {
    ITraceCollectionRowSafetyCon this[int aRowIndex] { get; set; }
  }
}
