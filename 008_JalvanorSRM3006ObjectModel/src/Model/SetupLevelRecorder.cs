/*
 * Immutable level-recorder setup. It holds center frequency, noise suppression, RBW, RMS averaging
 * time, VBW and VBW mode, on top of the common settings kept by SetupCommon. It is built either
 * from explicit values or from a level-recorder sub-measurement record, and that record also feeds
 * the base constructor.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
  [Serializable]
  public class SetupLevelRecorder : SetupCommon, ISetupLevelRecorder
  {
    #region fields
    #region mandatory
    private readonly double _fCent;
    /// <summary>
    /// Bundles the noise cap and its factor; on import both come from the record.
    /// </summary>
    private readonly INoiseSuppression _noiseSuppression;
    private readonly double _rbw;
    private readonly double _rmsAvgTime;
    private readonly double _vbw;
    private readonly VbwMode _vbwMode;
    #endregion
    #endregion

    #region properties
    public double Fcent
    {
      get { return _fCent; }
    }
    public INoiseSuppression NoiseSuppression
    {
      get { return _noiseSuppression; }
    }
    public double Rbw
    {
      get { return _rbw; }
    }
    public double RmsAvgTime
    {
      get { return _rmsAvgTime; }
    }
    public double Vbw
    {
      get { return _vbw; }
    }
    public VbwMode VbwMode
    {
      get { return _vbwMode; }
    }
    #endregion

    #region constructors
    /// <summary>
    /// The common settings are handed to SetupCommon; the other values are stored as given, with no
    /// range checks.
    /// </summary>
    public SetupLevelRecorder(ISetupCommon aSetupCommon, double aFcent, INoiseSuppression aNoiseSuppression,
                              double aRbw, double aRmSavgTime, double aVbw, VbwMode aVbwMode)
      : base(aSetupCommon)
    {
      _fCent = aFcent;
      _noiseSuppression = aNoiseSuppression;
      _rbw = aRbw;
      _rmsAvgTime = aRmSavgTime;
      _vbw = aVbw;
      _vbwMode = aVbwMode;
    }
    #region import
    /// <summary>
    /// The record goes to the base constructor first, so the common settings are filled from the
    /// same source before the level-recorder fields.
    /// </summary>
    public SetupLevelRecorder(ISubMeasurementLevelRecorderTzm aSubMeasurementTzm)
      : base(aSubMeasurementTzm)
    {
      _fCent = aSubMeasurementTzm.FrequencyCenter;
      _noiseSuppression = new NoiseSuppression(aSubMeasurementTzm.NoiseCap, aSubMeasurementTzm.NoiseCapFactor);
      _rbw = aSubMeasurementTzm.Rbw;
      _rmsAvgTime = aSubMeasurementTzm.RmSavgTime;
      _vbw = aSubMeasurementTzm.Vbw;
      // The record's VBW mode code is converted to the model's VbwMode enum rather than stored
      // raw.
      _vbwMode = SubMeasurementTypeConvert.GetVbwMode(aSubMeasurementTzm.Vbwmode);
    }
    #endregion
    #endregion
  }
}
