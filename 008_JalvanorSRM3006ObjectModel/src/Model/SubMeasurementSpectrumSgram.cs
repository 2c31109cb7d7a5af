/*
 * Spectrum-spectrogram sub-measurement. The SubMeasurement base holds the frame, dataset info,
 * setup, single trace collection and overdriven flag. This class adds a set of spectrogram trace
 * collections. The typed properties cast the base's stored setup and trace collection, so a cast
 * fails if the base holds some other type.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
  [Serializable]
  public class SubMeasurementSpectrumSgram : SubMeasurement, ISubMeasurementSpectrumSgram
  {
    #region private/protected fields
    private const int MAX_TRACES = 3;
    private ITraceCollectionsSpectrumSgram _traceCollectionsSpectrumSgram;
    #endregion
    #region properties
    public ISetupSpectrumSgram SetupSpectrumSgram
    {
      // Casts the base's setup field; the value constructor only accepts an ISetupSpectrumSgram
      // there.
      get { return (ISetupSpectrumSgram)_setupSpecialized; }
    }
    public ITraceCollectionSpectrum TraceCollectionSpectrum
    {
      get { return (ITraceCollectionSpectrum)_traceCollection; }
    }
    public ITraceCollectionsSpectrumSgram TraceCollectionsSpectrumSgram
    {
      get { return _traceCollectionsSpectrumSgram; }
    }
    #endregion


    #region constructors
    public SubMeasurementSpectrumSgram(
      IMeasurementFrame aMeasurementFrame,
      IDatasetInfo aDatasetInfo,
      ISetupSpectrumSgram aSetupSpecialized,
      ITraceCollectionSpectrum aTraceCollectionSpecialized,
      bool aMeasurementOverdriven,
      ITraceCollectionsSpectrumSgram aTraceCollectionsSpecialized)
      : base(aMeasurementFrame, aDatasetInfo, aSetupSpecialized, aTraceCollectionSpecialized, aMeasurementOverdriven)
    {
      // Stored as given, without copying or a null check.
      _traceCollectionsSpectrumSgram = aTraceCollectionsSpecialized;
    }
    #region import
    public SubMeasurementSpectrumSgram(ISubMeasurementSpectrumSgramTzm aSubMeasurementTzm)
      : base(aSubMeasurementTzm)
    {
      // The record is handed to the base first, then its TraceCollections are wrapped into the
      // model's collection type.
      _traceCollectionsSpectrumSgram = new TraceCollectionsSpectrumSgram(aSubMeasurementTzm.TraceCollections);
    }
    #endregion
    #endregion
  }
}
