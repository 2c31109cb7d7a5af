/*
 * View settings: a read-only result unit that Init receives, a settable display unit, display
 * modes, a zoom model and per-trace attributes keyed by TraceTypes.
 */
using System.Collections.Generic;

using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces
{
  /// <summary>
  /// Members number implicitly from 0, so default(DisplayMode) is NOTHING.
  /// </summary>
  public enum DisplayMode
  {
    NOTHING,
    GRAPH,
    TABLE,
    TABLE2,
    TABLE3,
  }

  /// <summary>
  /// Implicit numbering makes GRAPH (0) the default value here.
  /// </summary>
  public enum DisplayModeOptions
  {
    GRAPH,
    TABLE,
    BOTH,
    NONE,
    MANY_TABLES
  }

  public interface IViewOptionsModel
  {
    SRMUnit ResultUnitLevel { get; }
    SRMUnit DisplayUnitLevel { get; set; }
    DisplayMode DataDisplayMode { get; set; }
    DisplayModeOptions DataDisplayModeOptions { get; set; }
    IGraphicalZoomModel GraphicalZoom { get; }
    Dictionary<TraceTypes, ITraceAttributesModel> TraceAttributes { get; }
    void Init(SRMUnit aResultUnitLevel, IDisplayRange aInitialDisplayRange, ISubMeasurement aSubMeasurement);
  }
}
