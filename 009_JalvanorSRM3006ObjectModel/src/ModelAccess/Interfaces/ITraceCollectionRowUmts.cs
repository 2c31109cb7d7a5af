using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces {
  /// <summary>
  /// Interface to SB3 import file data row.
  /// </summary>
  public interface ITraceCollectionRowUmts {
    /// <summary>
    /// These are the plain values; each one also has an Analog form with a NoiseFlag and a Total
    /// form below.
    /// </summary>
    float Act { get; }
    float Max { get; }
    float MxA { get; }
    float Avg { get; }
    float MnA { get; }
    float Min { get; }
    float Std { get; }

    /// <summary>
    /// Get Code value
    /// </summary>
    short Code { get; }

    /// <summary>
    /// Get boolean value of whether this code is selected
    /// </summary>
    bool IsSelected { get; }
    /// <summary>
    /// Get the analog Act value
    /// </summary>
    float ActAnalog { get; }
    /// <summary>
    /// Get the analog Act NoiseFlag flag
    /// </summary>
    NoiseFlag ActAnalogNF { get; }

    /// <summary>
    /// Each Total sits after its Analog and NF pair; the same order holds for Max, MxA, Avg, MnA,
    /// Min and Std.
    /// </summary>
    float ActTotal { get; }
    float MaxAnalog { get; }
    NoiseFlag MaxAnalogNF { get; }

    float MaxTotal { get; }

    float MxA_Analog { get; }
    NoiseFlag MxA_AnalogNF {
      get;
    }

    float MxATotal {
      get;
    }

    float AvgAnalog { get; }
    NoiseFlag AvgAnalogNF { get; }

    float AvgTotal { get; }

    float MnA_Analog {
      get;
    }
    NoiseFlag MnA_AnalogNF {
      get;
    }

    float MnATotal {
      get;
    }

    float MinAnalog { get; }
    NoiseFlag MinAnalogNF { get; }

    float MinTotal { get; }

    float StdAnalog { get; }
    NoiseFlag StdAnalogNF { get; }

    float StdTotal { get; }
  }
}
