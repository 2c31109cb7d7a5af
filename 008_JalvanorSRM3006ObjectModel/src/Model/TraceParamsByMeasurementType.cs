/*
 * Trace-parameter classes, one per measurement type. Most only pass the trace type and overdriven
 * flag to TraceParams and exist so that each type has its own interface. Three add something:
 * TraceParamsScopeHiRes adds a settable unit, TraceParamsSpectrumSgram adds a delta time, and
 * TraceParamsScopeSgram derives from TraceParamsBase, takes only a trace type and returns fixed
 * values.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
  #region
  [Serializable]
  public class TraceParamsLte : TraceParams, ITraceParamsLte
  {
    #region constructors
    /// <summary>
    /// LTE trace parameters; no state beyond TraceParams.
    /// </summary>
    public TraceParamsLte(TraceTypes traceType, bool overdriven)
      : base(traceType, overdriven)
    {
    }
    #endregion
  }
  #endregion

  #region
  [Serializable]
  public class TraceParamsSafety : TraceParams, ITraceParamsSafety
  {
    #region constructors
    /// <summary>
    /// Safety trace parameters; no state beyond TraceParams.
    /// </summary>
    public TraceParamsSafety(TraceTypes aTraceType, bool aOverdriven)
           : base(aTraceType, aOverdriven)
    {
    }
    #endregion
  }
  #endregion

  #region
  [Serializable]
  public class TraceParamsSafetyCon : TraceParams, ITraceParamsSafetyCon
  {
    #region constructors
    /// <summary>
    /// Condensed-safety trace parameters; no state beyond TraceParams.
    /// </summary>
    public TraceParamsSafetyCon(TraceTypes traceType, bool overdriven)
      : base(traceType, overdriven)
    {
    }
    #endregion
  }
  #endregion

  #region
  [Serializable]
  public class TraceParamsScope : TraceParams, ITraceParamsScope
  {
    #region constructors
    /// <summary>
    /// Scope trace parameters; the high-resolution variant below derives from this class.
    /// </summary>
    public TraceParamsScope(TraceTypes traceType, bool overdriven)
      : base(traceType, overdriven)
    {
    }
    #endregion
  }
  #endregion

  #region
  /// <summary>
  /// Derives from TraceParamsScope, so it also satisfies ITraceParamsScope wherever a scope
  /// parameter set is expected.
  /// </summary>
  [Serializable]
  public class TraceParamsScopeHiRes : TraceParamsScope, ITraceParamsScopeHiRes
  {
    #region fields
    /// <summary>
    /// Not readonly: the TraceUnit setter lets it change after construction, unlike the other
    /// fields here.
    /// </summary>
    private SRMUnit _traceUnit;
    #endregion
    #region properties
    public SRMUnit TraceUnit
    {
      get { return _traceUnit; }
      set { _traceUnit = value; }
    }
    #endregion
    #region constructors
    public TraceParamsScopeHiRes(TraceTypes aTraceType, bool aOverdriven, SRMUnit aTraceUnit)
      : base(aTraceType, aOverdriven)
    {
      _traceUnit = aTraceUnit;
    }
    #endregion
  }
  #endregion

  #region
  /// <summary>
  /// Built on TraceParamsBase rather than TraceParams, so only the trace type reaches the base; the
  /// overdriven flag and times are constants below.
  /// </summary>
  [Serializable]
  public class TraceParamsScopeSgram : TraceParamsBase, ITraceParamsScopeSgram
  {
    #region constructors
    public TraceParamsScopeSgram(TraceTypes aTraceType)
      : base(aTraceType)
    {
    }
    #endregion
    #region properties
    /// <summary>
    /// No overdriven flag is taken, so this is always false.
    /// </summary>
    public bool Overdriven
    {
      get { return false; }
    }
    /// <summary>
    /// The constructor takes no times, so SDeltaTime, ADeltaTime and OffsetTime are always 0.
    /// </summary>
    public uint SDeltaTime
    {
      get { return 0; }
    }
    public uint ADeltaTime
    {
      get { return 0; }
    }
    public uint OffsetTime
    {
      get { return 0; }
    }
    #endregion
  }
  #endregion

  #region
  [Serializable]
  public class TraceParamsSpectrum : TraceParams, ITraceParamsSpectrum
  {
    #region constructors
    /// <summary>
    /// Spectrum trace parameters; no state beyond TraceParams.
    /// </summary>
    public TraceParamsSpectrum(TraceTypes traceType, bool overdriven)
      : base(traceType, overdriven)
    {
    }
    #endregion
  }
  #endregion

  #region
  [Serializable]
  public class TraceParamsSpectrumSgram : TraceParams, ITraceParamsSpectrumSgram
  {
    #region fields
    /// <summary>
    /// Unsigned, so it cannot be negative; the spectrogram import divides a trace's DeltaTime by
    /// 1000 as a double.
    /// </summary>
    private readonly uint _deltaTime;
    #endregion
    #region properties
    public uint DeltaTime
    {
      get { return _deltaTime; }
    }
    #endregion
    #region constructors
    public TraceParamsSpectrumSgram(TraceTypes aTraceType, bool aOverdriven, uint aDeltaTime)
      : base(aTraceType, aOverdriven)
    {
      _deltaTime = aDeltaTime;
    }
    #endregion
  }
  #endregion

  #region
  [Serializable]
  public class TraceParamsUmts : TraceParams, ITraceParamsUmts
  {
    #region constructors
    /// <summary>
    /// UMTS trace parameters; no state beyond TraceParams.
    /// </summary>
    public TraceParamsUmts(TraceTypes traceType, bool overdriven)
      : base(traceType, overdriven)
    {
    }
    #endregion
  }
  #endregion
}
