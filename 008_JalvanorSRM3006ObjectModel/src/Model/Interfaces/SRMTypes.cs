/*
 * Enumerations shared by the trace model: measurement kinds, units, noise flags, trigger settings
 * and trace types. Every member has an explicit integer, so int casts keep their meaning if
 * members are reordered. Several enums line up by value with one another, as noted below.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  public enum LocalizationMode
  {
    OUTDOOR = 0,
    INDOOR_SKETCH = 1
  }

  public enum MeasurementFrameDataType
  {
    Data = 0,
    Screenshot = 1,
    Unknown = 2,
    DemodRec = 3,
    Location = 4
  }

  public enum MeasurementResolution
  {
    Detail = 0,
    Condensed = 1
  }

  public enum MeasurementType
  {
    LevelRecorder = 0,
    Safety = 1,
    SafetyCon = 2,
    Scope = 3,
    Spectrum = 4,
    Umts = 5,
    Mixed = 6,
    Unknown = 7,
    Direction = 8,
    DirectionExternal = 9,
    Lte = 10, // SRM3006
    SpectrumSgram = 11, // SRM3006
    ScopeSgram = 12, // SRM3006
    IQAnalyzer = 13, // SRM3006
    FirmwareUpdate = 14 // no dataset file is written
  }

  /// <summary>
  /// Unchecked is 0, so a NoiseFlag field left at its default reads as Unchecked, not Low or Ok.
  /// </summary>
  public enum NoiseFlag
  {
    Unchecked = 0,
    Low = 1,
    Ok = 2,
  }

  /// <summary>
  /// On is 0, so an unassigned OnOff defaults to On; VbwMode uses the same ordering.
  /// </summary>
  public enum OnOff
  {
    On = 0,
    Off = 1
  }

  public enum PersistenceRangeMode
  {
    AUTO = 0,
    MANUAL = 1,
  }

  public enum RbwMode
  {
    Manual = 0,
    Individual = 1,
    Auto = 2
  }

  /// <summary>
  /// SRMUnit and UnitMagn share names but not integers. UnitMagn puts V at 4 and shifts later
  /// members by one, so an int cast of SRMUnit.dbV_Per_m (4) lands on UnitMagn.V. Conversion
  /// therefore has to go by name, and dBA and the _IQ units have no UnitMagn counterpart.
  /// </summary>
  public enum SRMUnit
  {
    dBm = 0,
    dBV = 1,
    dBmV = 2,
    dBuV = 3,
    dbV_Per_m = 4,
    dBmV_Per_m = 5,
    dBuV_Per_m = 6,
    dBA_per_m = 7,
    V_Per_m = 8,
    A_Per_m = 9,
    W_Per_Squarem = 10,
    W_par_Squarecm = 11,
    Percent = 12,
    A = 13,
    dBA = 14,
    A_IQ = 15,
    A_Per_m_IQ = 16,
    V_IQ = 17,
    V_Per_m_IQ = 18,
    V = 19
  }

  public enum ScanMode
  {
    CONTINUOUS = 0,
    DISCRETE = 1,
    DISCRETE_MAX = 2,
  }

  /// <summary>
  /// Basic to Rs3 are 0 to 9, so NoOfSignalsTypes (10) works as a count or array length, while
  /// Unknown (-1) lies outside it.
  /// </summary>
  public enum SignalTypes
  {
    Basic = 0,
    Pss = 1,
    Sss = 2,
    RsAvg = 3,
    RsSum = 4,
    RsMax = 5,
    Rs0 = 6,
    Rs1 = 7,
    Rs2 = 8,
    Rs3 = 9,
    NoOfSignalsTypes = 10,
    Unknown = -1
  }

  public enum SpectrogramDetector
  {
    DETECTOR_PLUS_PEAK = 0,
    DETECTOR_RMS = 1,
    DETECTOR_MINUS_PEAK = 2
  }

  public enum SpectrogramView
  {
    ADDITIONAL = 0,
    SPECTROGRAM_ONLY = 1,
    SPECTRUM_ONLY = 2,
    TIME_DOMAIN = 3
  }

  public enum StoringMode
  {
    Man = 0,
    C_First = 1,
    C_All = 2,
    Meas_Routine = 3,
    Mr_User = 4,
    Mr_Num = 5,
    Mr_Time = 6,
    Time = 7,
    Localization = 8,
    Auto_Save = 9,
    Unknown = 10
  }

  /// <summary>
  /// Act to Min match TraceTypes 0 to 5, so an int cast keeps these six; NoOfTraceSeriesTypes (6)
  /// would cast to TraceTypes.Std.
  /// </summary>
  public enum TraceSeriesTypes
  {
    Act = 0,
    Max = 1,
    MxA = 2,
    Avg = 3,
    MnA = 4,
    Min = 5,
    NoOfTraceSeriesTypes = 6,
    Unknown = -1
  }

  /// <summary>
  /// The LTE block from 64 follows 64 + 9 × series + (signal − 1), with series from
  /// TraceSeriesTypes and signal from SignalTypes, so Basic has no LTE entry. For example, RsSum
  /// (4) in Avg (3) gives 64 + 27 + 3 = 94, which is RsSumAvg. Values 18 to 63 are unused.
  /// </summary>
  public enum TraceTypes
  {
    Act = 0,
    Max = 1,
    MxA = 2,
    Avg = 3,
    MnA = 4,
    Min = 5,
    Std = 6,
    MaxPeak = 7,
    MaxRMS = 8,
    Peak = 9,
    RMS = 10,
    SpA = 11,
    I = 12,
    Q = 13,
    /// <summary>
    /// These three equal SpectrogramDetector's values plus 14, in the same order.
    /// </summary>
    Detector_Plus_Peak = 14,
    Detector_RMS = 15,
    Detector_Minus_Peak = 16,
    Ref = 17,
    // SRM3006 Lte:
    PssAct = 64,
    SssAct = 65,
    RsAvgAct = 66,
    RsSumAct = 67,
    RsMaxAct = 68,
    Rs0Act = 69,
    Rs1Act = 70,
    Rs2Act = 71,
    Rs3Act = 72,

    PssMax = 73,
    SssMax = 74,
    RsAvgMax = 75,
    RsSumMax = 76,
    RsMaxMax = 77,
    Rs0Max = 78,
    Rs1Max = 79,
    Rs2Max = 80,
    Rs3Max = 81,

    PssMxA = 82,
    SssMxA = 83,
    RsAvgMxA = 84,
    RsSumMxA = 85,
    RsMaxMxA = 86,
    Rs0MxA = 87,
    Rs1MxA = 88,
    Rs2MxA = 89,
    Rs3MxA = 90,

    PssAvg = 91,
    SssAvg = 92,
    RsAvgAvg = 93,
    RsSumAvg = 94,
    RsMaxAvg = 95,
    Rs0Avg = 96,
    Rs1Avg = 97,
    Rs2Avg = 98,
    Rs3Avg = 99,

    PssMnA = 100,
    SssMnA = 101,
    RsAvgMnA = 102,
    RsSumMnA = 103,
    RsMaxMnA = 104,
    Rs0MnA = 105,
    Rs1MnA = 106,
    Rs2MnA = 107,
    Rs3MnA = 108,

    PssMin = 109,
    SssMin = 110,
    RsAvgMin = 111,
    RsSumMin = 112,
    RsMaxMin = 113,
    Rs0Min = 114,
    Rs1Min = 115,
    Rs2Min = 116,
    Rs3Min = 117,

    // SRM 3006 Safety Level:
    StdLte = 118
  }

  public enum TriggerEdge
  {
    POSITIV = 0,
    NEGATIV = 1,
    NONE = 2
  }

  public enum TriggerMode
  {
    FREE_RUN = 0,
    USER = 1,
    TIME = 2,
    SINGLE = 3,
    MULTI = 4,
    NONE = 5
  }

  public enum TriggerState
  {
    NO = 0,
    TRIGGERED = 1,
    STOPPED = 2,
    WAIT_ARMING = 3,
    ARMED = 4,
    WAIT_NEXT_TRIGGER = 5,
    WAIT_HOLDOFF = 6
  }

  public enum UnitMagn
  {
    dBm = 0,
    dBV = 1,
    dBmV = 2,
    dBuV = 3,
    V = 4,
    dbV_Per_m = 5,
    dBmV_Per_m = 6,
    dBuV_Per_m = 7,
    dBA_per_m = 8,
    V_Per_m = 9,
    A_Per_m = 10,
    W_Per_Squarem = 11,
    W_par_Squarecm = 12,
    Percent = 13,
    A = 14
  }

  public enum VbwMode
  {
    On = 0,
    Off = 1
  }

  public enum WorldUnit
  {
    A = 0,
    B = 1,
    C = 2,
    D = 3,
    A_IQ = 4,
    B_IQ = 5,
    D_IQ = 6
  }
}
