/*
 * Holds whether GPS data came with a dataset, along with the GPS values themselves. The values are
 * either passed in directly or imported from a device-memory sub-measurement record. On import,
 * GPS counts as available when the record's GPS flag is anything but No, and the fix, flag and
 * quality codes go through SubMeasurementTypeConvert. Otherwise the GPS values are left at their
 * defaults.
 */
using System;
using System.IO;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
  [Serializable]
  public class DatasetInfo : IDatasetInfo
  {
    #region fields
    #region mandatory
    private readonly bool _gpsAvailable;
    private readonly IGps _gps;
    #endregion
    #endregion

    #region properties
    public IGps Gps
    {
      get { return _gps; }
    }
    public bool GpsDataAvailable
    {
      get { return _gpsAvailable; }
    }
    #endregion

    #region constructors
    public DatasetInfo(bool aGpsAvailable, IGps aGps)
    {
      _gpsAvailable = aGpsAvailable;
      _gps = aGps;
    }
    #region import
    public DatasetInfo(ISubMeasurementTzm aSubMeasurementTzm, Stream aVoiceComment)
    {
      // Any GPS flag other than No counts as GPS present, so the numeric values are copied and the
      // coded fields are converted.
      if (aSubMeasurementTzm.GpsFlag != Database_DeviceMemory.Common.Interfaces.GPSFlag.No)
      {
        _gpsAvailable = true;
        _gps = new Gps(
          aSubMeasurementTzm.GpsAltitude,
          SubMeasurementTypeConvert.GetGPSFixData(aSubMeasurementTzm.GpsFix),
          SubMeasurementTypeConvert.GetGPSFlag(aSubMeasurementTzm.GpsFlag),
          aSubMeasurementTzm.GpsLatitude,
          aSubMeasurementTzm.GpsLongitude,
          SubMeasurementTypeConvert.GetGPSQuality(aSubMeasurementTzm.GpsQuality),
          aSubMeasurementTzm.GpsSatellitesInUse);
      }
      else
      {
        // _gpsAvailable keeps its default of false here, so GpsDataAvailable reports false while
        // Gps is still a non-null default object.
        _gps = new Gps();
      }
    }
    #endregion
    #endregion
  }
}
