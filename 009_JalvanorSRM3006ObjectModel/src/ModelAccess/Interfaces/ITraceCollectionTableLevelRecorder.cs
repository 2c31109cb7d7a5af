/*
 * Binds the generic collection table to level-recorder rows, read and written by row index.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces {
  public interface ITraceCollectionTableLevelRecorder
      : ITraceCollectionTable<ITraceCollection, ITraceCollectionRowLevelRecorder> {
    ITraceCollectionRowLevelRecorder this[int aRowIndex] { get; set; }
  }
}
