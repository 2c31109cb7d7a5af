/*
 * Settable name, serial number and calibration date, which the device, antenna, handle and
 * external part interfaces all extend.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    public interface IDevicePartInfo
    {
        string Name { get; set; }
        string SerialNumber { get; set; }
        DateTime CalibrationDate { get; set; }
    }
}
