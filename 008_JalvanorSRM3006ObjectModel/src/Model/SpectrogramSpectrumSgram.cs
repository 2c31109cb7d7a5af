/*
 * Spectrogram of spectrum traces with one time value per trace. On import, the spectrogram
 * parameters are built from the record's trace type, overdriven flag and detector. Each trace is
 * then wrapped, added, and given a time in the same loop, so Times[i] belongs to the i-th trace
 * added.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
  [Serializable]
  public class SpectrogramSpectrumSgram : SpectrogramSpectrum, ISpectrogramSpectrumSgram
  {
    #region fields
    #region mandatory
    /// <summary>
    /// Per-trace time offsets in seconds, relative to the first trace, on the import path.
    /// </summary>
    private readonly IList<double> _times;
    /// <summary>
    /// Running total used only while importing, to build the entries of _times.
    /// </summary>
    private readonly double _timeAccumulated;
    #endregion
    #endregion

    #region properties
    public ISpectrogramParamsSpectrumSgram SpectrogramParams
    {
      get { return (ISpectrogramParamsSpectrumSgram)_spectrogramParams; }
    }
    public IList<double> Times
    {
      get { return _times; }
    }
    #endregion

    #region constructors
    /// <summary>
    /// Times are stored as supplied, with no check that their count matches the traces.
    /// </summary>
    public SpectrogramSpectrumSgram(ISpectrogramParamsSpectrumSgram aSpectrogramParamsSpectrumSgram,  
      IList<double> aTime, int aMaxTraces)
      : base(aSpectrogramParamsSpectrumSgram, aMaxTraces)
    {
      _times = aTime;
      _timeAccumulated = 0;
    }
    #region import
    public SpectrogramSpectrumSgram(ITraceCollectionSpectrumSgramTzm aTraceCollectionSpectrumSgramTzm)
      : base(new SpectrogramsParamsSpectrumSgram(
        TraceTypeConvert.GetTraceTypes(aTraceCollectionSpectrumSgramTzm.TraceType),
        aTraceCollectionSpectrumSgramTzm.Overdriven,
        SubMeasurementTypeConvert.GetSpectrogramDetector(
          aTraceCollectionSpectrumSgramTzm.SpectrogramDetector)),
        aTraceCollectionSpectrumSgramTzm.MaxTraces)
    {
      _timeAccumulated = 0;
      _times = new List<double>();
      try
      {
        for (int i = 0; i < aTraceCollectionSpectrumSgramTzm.Traces.Count; i++ )
        {
          var tr = aTraceCollectionSpectrumSgramTzm.Traces[i];
          ITraceSpectrumSgram tssg = new TraceSpectrumSgram(tr);
          Add(tssg);
          // The first trace is the zero point; each later trace subtracts its DeltaTime/1000. For
          // example, deltas of 500 and 250 on the second and third traces give times 0, -0.5 and
          // -0.75. The cast to double matters: as uint, 500/1000 would be 0.
          if (i!=0)
            _timeAccumulated -=  (double)tssg.TraceParamsSpectrumSgram.DeltaTime/1000;
          _times.Add(_timeAccumulated);
        }
      }
      catch (Exception ex)
      {
        var m = ex.Message;
        var b = (ex.Message == "Index is out-of-bounds.");
      }
    }
    #endregion
    #endregion
  }
}
