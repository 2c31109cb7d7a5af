/*
 * Exposes a version identifier through a single get-only property.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelCsv.Interfaces {
  public interface IVersionIdCsv {
    IVersionId VersionId {
      get;
    }
  }
}
