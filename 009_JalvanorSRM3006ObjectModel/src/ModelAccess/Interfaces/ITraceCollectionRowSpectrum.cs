namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces {
  /// <summary>
  /// Interface to SB3 spectrum import file data row.
  /// </summary>
  public interface ITraceCollectionRowSpectrum {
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
    /// Get Min Avg value
    /// </summary>
    float MnA { get; }

    /// <summary>
    /// Get Max Avg value
    /// </summary>
    float MxA { get; }

    /// <summary>
    /// Get Ref Value
    /// </summary>
    float Ref { get; }

    /// <summary>
    /// Get SIP value
    /// </summary>
    float SpA { get; }

    /// <summary>
    /// Get Std value
    /// </summary>
    float Std { get; }
  }
}
