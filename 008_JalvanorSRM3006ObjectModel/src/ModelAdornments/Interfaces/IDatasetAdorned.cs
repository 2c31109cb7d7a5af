/*
 * Bundles a database with view-option and evaluation-set models; all three properties are
 * settable.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces
{
  public interface IDatasetAdorned
  {
    IDatabaseBase Database { get; set; }
    IViewOptionsModel ViewOptionsModel { get; set; }
    IEvaluationSetModel EvaluationSetModel { get; set; }
  }
}
