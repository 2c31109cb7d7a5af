namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces {
  /// <summary>
  /// Interface to SB3 import file data row.
  /// </summary>
  public interface ITraceCollectionRowScope {
    /// <summary>
    /// Get Act value i.e. current value
    /// </summary>
    float Act { get; }

    /// <summary>
    /// Get Avg value
    /// </summary>
    float Avg { get; }

    /// <summary>
    /// Get Max value
    /// </summary>
    float Max { get; }

    /// <summary>
    /// Get Min value
    /// </summary>
    float Min { get; }

    /// <summary>
    /// Get Overdriven flag
    /// </summary>
    bool Overdriven { get; }

    /// <summary>
    /// Get Std value
    /// </summary>
    float Std { get; }

    /// <summary>
    /// get I value
    /// </summary>
    float I { get; }

    /// <summary>
    /// Get Q value
    /// </summary>
    float Q { get; }
  }
}
