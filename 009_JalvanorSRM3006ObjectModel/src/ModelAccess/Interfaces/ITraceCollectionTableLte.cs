/*
 * Binds the generic collection table to LTE rows, read and written by row index.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces {
  public interface ITraceCollectionTableLte
      : ITraceCollectionTable<ITraceCollection, ITraceCollectionRowLte> {
    ITraceCollectionRowLte this[int aRowIndex] { get; set; }
  }
}
