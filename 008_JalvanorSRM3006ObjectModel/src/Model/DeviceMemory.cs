/*
 * Summarizes a device memory: the device identity (model, serial number, calibration date), the
 * free memory and the number of measurement sets. The base class is tagged as
 * DatabaseType.DeviceMemory.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{

  #region CLS
  [Serializable]
  public class DeviceMemory : DatabaseBase, IDeviceMemory
  {
    #region fields
    private readonly IDevicePartInfo _devicePartInfo;
    private readonly int _freeMemory;
    private readonly int _noOfMeasurementSets;
    #endregion
    #region properties
    public IDevicePartInfo DeviceInfo
    {
      get { return _devicePartInfo; }
    }
    public int FreeMemory
    {
      get { return _freeMemory; }
    }
    public int NoOfMeasurementSets
    {
      get { return _noOfMeasurementSets; }
    }
    #endregion
    #region constructors
    public DeviceMemory(IDevicePartInfo aDevicePartInfo, int aFreeMemory, int aNoOfMeasurementSets)
      : base(DatabaseType.DeviceMemory)
    {
      _devicePartInfo = aDevicePartInfo;
      _freeMemory = aFreeMemory;
      _noOfMeasurementSets = aNoOfMeasurementSets;
    }
    #region import
    /// <summary>
    /// Imports from the device-memory record; the three identity fields are bundled into one
    /// DevicePartInfo.
    /// </summary>
    public DeviceMemory(Database_DeviceMemory.Interfaces.IDeviceMemory aDeviceMemory)
      : base(DatabaseType.DeviceMemory)
    {
      _devicePartInfo = new DevicePartInfo(
        aDeviceMemory.Model, 
        aDeviceMemory.SerialNumber,
        aDeviceMemory.CalibrationDate);
      _freeMemory = aDeviceMemory.FreeMemory;
      // The set count is the size of the Measurements collection at construction, so an empty
      // collection gives 0 and later changes to that collection are not reflected.
      _noOfMeasurementSets = aDeviceMemory.Measurements.Count;
    }
    #endregion
    #endregion
  }
  #endregion
}
