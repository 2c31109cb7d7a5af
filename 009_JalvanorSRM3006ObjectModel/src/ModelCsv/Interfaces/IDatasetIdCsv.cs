/*
 * Exposes a dataset identifier through a single get-only property.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelCsv.Interfaces {
  public interface IDatasetIdCsv {
    IDatasetId DatasetId {
      get;
    }
  }
}
