using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces {
  /// <summary>
  /// Interface to SB3 import file data row.
  /// </summary>
  public interface ITraceCollectionRowTmp<Y> {

    /// <summary>
    /// Get Act value
    /// </summary>
    Y ActValue {
      // Each getter is one column of the row; getValue picks among them by trace type.
      get;
    }

    /// <summary>
    /// Get Avg value
    /// </summary>
    Y AvgValue {
      get;
    }

    /// <summary>
    /// Get Max value
    /// </summary>
    Y MaxValue {
      get;
    }

    /// <summary>
    /// Get Max Avg value
    /// </summary>
    Y MaxAvgValue {
      get;
    }

    /// <summary>
    /// Get Max Peak value
    /// </summary>
    Y MaxPeakValue {
      get;
    }

    /// <summary>
    /// Get Max RMS value
    /// </summary>
    Y MaxRmsValue {
      get;
    }

    /// <summary>
    /// Get Min value
    /// </summary>
    Y MinValue {
      get;
    }

    /// <summary>
    /// Get Min Avg value
    /// </summary>
    Y MinAvgValue {
      get;
    }

    /// <summary>
    /// Get Peak value
    /// </summary>
    Y PeakValue {
      get;
    }

    /// <summary>
    /// Get RMS value
    /// </summary>
    Y RmsValue {
      get;
    }

    /// <summary>
    /// Get S Avg value
    /// </summary>
    Y SavgValue {
      get;
    }

    /// <summary>
    /// Get Std value
    /// </summary>
    Y StdValue {
      // Y is the value type of one row; every Value property returns the same Y.
      get;
    }

    /// <summary>
    /// Get the ActValue, AvgValue, MaxValue, etc of one ITraceCollectionRow row
    /// based on ITrace.TraceType. Intended for copying such values to ITraceValue
    /// object ITrace.Values (ITrace.TraceType tells the trace as a whole, whereas
    /// ITrace.Value holds the individual values).
    /// </summary>
    /// <param name="aTraceType"></param>
    /// <returns></returns>
    Y getValue(TraceTypes aTraceType);
  }
}
