/*
 * Binds the generic collection table to Spectrum rows, read and written by row index.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces {
  public interface ITraceCollectionTableSpectrum
      : ITraceCollectionTable<ITraceCollection, ITraceCollectionRowSpectrum> {
    ITraceCollectionRowSpectrum this[int aRowIndex] { get; set; }
  }
}
