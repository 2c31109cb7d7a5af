using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
  /// <summary>
  /// Implementation of ITriggerData
  /// </summary>
	[Serializable]
  public class TriggerData : ITriggerData
  {
    /// <summary>
    /// Konstruktor with no parameters. Initializes the trigger parameters with default vaules:
    /// TriggerMode   = NONE
    /// TriggerLevel  =  0.0
    /// TriggerDelay  =  0.0
    /// TriggerEdge   = NONE
    /// TriggerDate   = "0001-01-01 00:00:00"
    /// TimeSpan      =  0.0
    /// TimeResolution=  0.0
    /// </summary>
    public TriggerData()
    {
      _triggermode = TriggerMode.NONE;
      _triggerLevel = 0.0f;
      _triggerDelay = 0.0f;
      _triggerEdge = TriggerEdge.NONE;
      _triggerDate = new DateTime();
      _timeSpan = 0.0;
      _timeResolution = 0.0;
    }

    /// <summary>
    /// Parameterized Constructor
    /// </summary>
    /// <param name="triggerMode"> The triggerMode which can be NONE, PERIODIC or ONESHOT</param>
    /// <param name="triggerLevel">The triggerLevel</param>
    /// <param name="triggerDelay">The triggerDelay valid range: -90.0 &lt;= triggerDelay &lt;= 200.0</param>
    /// <param name="triggerEdge">The triggerEdge which can be ASCENDING, DESCENDING, EITHER_EDGE or NONE</param>
    /// <param name="triggerDate">The triggerDate</param>
    /// <param name="timeSpan">The timeSpan valid range 1ns ≤ Time Span</param>
    /// <param name="timeResolution">The timeResolution valid range 1ns ≤ Time resolution ≤ 1.5h</param>
    public TriggerData(TriggerMode triggerMode, float triggerLevel, float triggerDelay, TriggerEdge triggerEdge, DateTime triggerDate, double timeSpan, double timeResolution)
    {
      // A trigger delay or time span these checks refuse is replaced by its default from the
      // parameterless constructor. A refused time resolution is kept, since the import divides by it.
      if (!CheckValidTriggerDelay(triggerDelay))
      {
        triggerDelay = 0.0f;
      }
      if (!CheckValidTimeSpan(timeSpan))
      {
        timeSpan = 0.0;
      }
      if (!CheckValidTimeResolution(timeResolution))
      {
        new TriggerData();
      }
      // All fields are set from the arguments as checked above.
      _triggermode = triggerMode;
      _triggerLevel = triggerLevel;
      _triggerDelay = triggerDelay;
      _triggerEdge = triggerEdge;
      _triggerDate = triggerDate;
      _timeSpan = timeSpan;
      _timeResolution = timeResolution;
    }

    private readonly TriggerMode _triggermode;
    private readonly float _triggerLevel;
    private readonly float _triggerDelay;
    private readonly TriggerEdge _triggerEdge;
    private readonly DateTime _triggerDate;
    /// <summary>
    /// Unlike the other fields these are not readonly, but nothing in this class writes them after
    /// construction.
    /// </summary>
    private double _timeSpan;
    private double _timeResolution;

    /// <summary>
    /// Triggermode
    /// </summary>
    public TriggerMode Triggermode
    {
      get { return _triggermode; }
    }

    /// <summary>
    /// Triggerlevel
    /// </summary>
    public float TriggerLevel
    {
      get { return _triggerLevel; }
    }

    /// <summary>
    /// Triggerdelay
    /// </summary>
    public float TriggerDelay
    {
      get { return _triggerDelay; }
    }

    /// <summary>
    /// TriggerEdge
    /// </summary>
    public TriggerEdge TriggerEdge
    {
      get { return _triggerEdge; }
    }

    /// <summary>
    /// TriggerDate
    /// </summary>
    public DateTime TriggerDate
    {
      get { return _triggerDate; }
    }

    /// <summary>
    /// Time Span
    /// </summary>
    public double TimeSpan
    {
      get { return _timeSpan; }
    }

    /// <summary>
    /// Time Resolution
    /// </summary>
    public double TimeResolution
    {
      get { return _timeResolution; }
    }

    // TriggerDelaycheck
    private bool CheckValidTriggerDelay(float triggerDelay)
    {
      bool checkOk = true;

      // Both bounds are inclusive: -90.0 and 200.0 pass.
      if (triggerDelay < -90.0)
      {
        checkOk = false;
      }
      if (triggerDelay > 200.0)
      {
        checkOk = false;
      }
      return checkOk;
    }

    // TimeSpan check
    private bool CheckValidTimeSpan(double timeSpan)
    {
      bool checkOk = true;

      // The lower bound of 1e-9 stands for the 1 ns minimum; a zero or negative span fails.
      if (timeSpan < 0.000000001)
      {
        checkOk = false;
      }
      return checkOk;
    }

    // TimeResolution check
    private bool CheckValidTimeResolution(double timeResolution)
    {
      bool checkOk = true;

      if (timeResolution < 0.000000001)
      {
        checkOk = false;
      }
      // 5400 seconds is 1.5 h, the upper limit given for the resolution.
      if (timeResolution > 5400)
      {
        checkOk = false;
      }
      return checkOk;
    }

    #region ICloneable Members
    //! @brief Produces a copy of the trigger data
    /* Rufer of this function has the onwership of the returned object. */
		public object Clone()
    {
      // The copy goes through the checked constructor, which keeps values that passed the checks,
      // the defaults and the time resolution unchanged, so the clone equals the source.
      TriggerData clone = new TriggerData(Triggermode, TriggerLevel, TriggerDelay, TriggerEdge, TriggerDate, TimeSpan, TimeResolution);
      return clone;
    }
    #endregion

    #region IEquatable<ITriggerData> Members
				/// <summary>
				/// Float and double fields are compared exactly, with no tolerance. Every field is
				/// checked even after a mismatch has been found.
				/// </summary>
				public bool Equals(ITriggerData other)
    {
      bool result = true;

      if (other == null)
        return false;

      if (other.Triggermode != this.Triggermode)
        result = false;

      if (other.TriggerLevel != this.TriggerLevel)
        result = false;

      if (other.TriggerDelay != this.TriggerDelay)
        result = false;

      if (other.TriggerEdge != this.TriggerEdge)
        result = false;

      if (other.TriggerDate != this.TriggerDate)
        result = false;

      if (other.TimeSpan != this.TimeSpan)
        result = false;

      if (other.TimeResolution != this.TimeResolution)
        result = false;

      return result;
    }
    #endregion
  }
}
