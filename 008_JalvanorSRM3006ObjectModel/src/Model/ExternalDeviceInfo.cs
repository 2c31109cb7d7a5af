using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// Class containing information about ExternalDevice.
	/// </summary>
	[Serializable]
	public class ExternalDeviceInfo : DevicePartInfo, IExternalDeviceInfo
	{
		private IDevicePartInfo _devicePartInfo;
		private OnOff _mode;

		/// <summary>
		/// constructor 
		/// </summary>
		/// <param name="aDevicePartInfo">information about devices part in Model domain <see cref="IDevicePartInfo"/></param>
		/// <param name="aMode">indicates if external device is switched on or off. <see cref="OnOff"/></param>
		public ExternalDeviceInfo( IDevicePartInfo aDevicePartInfo, OnOff aMode )
			: base( aDevicePartInfo.Name, aDevicePartInfo.SerialNumber, aDevicePartInfo.CalibrationDate )
		{
			// The base values are copied once here, so replacing DevicePartInfo later leaves Name,
			// SerialNumber and CalibrationDate unchanged. A null argument fails in the base call
			// before this line.
			_devicePartInfo = aDevicePartInfo;
			_mode = aMode;
		}

		public IDevicePartInfo DevicePartInfo
		{
			get { return _devicePartInfo; }
			set { _devicePartInfo = value; }
		}

		public OnOff Mode
		{
			get { return _mode; }
			set { _mode = value; }
		}
	}
}
