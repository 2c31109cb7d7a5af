using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces
{
	/// <summary>
	/// interface for device, cable and antenna data
	/// </summary>
	public interface IDevicePartInfoTzm : ITryParsePattern, ICloneable, IEquatable<IDevicePartInfoTzm>
	{
		/// <summary>
		/// Shared shape for device, cable and antenna records, which the measurement exposes
		/// separately.
		/// </summary>
		string SerialNumber { get; }

		DateTime CalibrationDate { get; }

		/// <summary>
		/// Calibration date and serial number are set together and the result is returned as a
		/// bool.
		/// </summary>
		bool TrySetInfo(DateTime calibrationDate, string serialNumber);
	}

	/// <summary>
	/// interface used for device
	/// </summary>
	internal interface IExtendedDevicePartInfo : IDevicePartInfoTzm
	{
		/// <summary>
		/// Only the device record carries a firmware version; cable and antenna records use the
		/// two-value form.
		/// </summary>
		string FirmwareVersion { get; }

		bool TrySetInfo(DateTime calibrationDate, string serialNumber, string firmwareVersion);
	}
}
