using System.Collections.Generic;

using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces {
  /// <summary>
  /// options on how to view the available trace data
  /// </summary>
  public interface IViewOptions : IViewOptionsModel {

    /// <summary>
    /// One set of attributes per signal type; a type with no entry is not a key in the dictionary.
    /// </summary>
    Dictionary<SignalTypes, ITraceAttributesModel> SignalAttributes {
      get;
    }

    /// <summary>
    /// One set of attributes per trace type; it is filled by TraceAttributesToDefaults.
    /// </summary>
    Dictionary<TraceTypes, ITraceAttributesModel> ResultTypeAttributes {
      get;
    }

    /// <summary>
    /// Sets the default settings for every trace type of the actual measurement mode
    /// e.g. LevelRecorder 
    /// This method sets min, max, decimals values. Furthermore Unit Default Settings are set.
    /// </summary>
    void TraceAttributesToDefaults(ISignalsSelected aSignalsSelected);
  }
}
