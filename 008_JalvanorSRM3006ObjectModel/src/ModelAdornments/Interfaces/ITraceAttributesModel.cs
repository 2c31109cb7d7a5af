/*
 * Display style for one trace type: visibility, line width and colour as text, plus SetToDefaults.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces
{
  public interface ITraceAttributesModel
  {
    TraceTypes TraceType { get; }
    bool Visible { get; set; }
    int LineWidth { get; set; }
    string ColorAsString { get; set; }

    void SetToDefaults();
  }
}
