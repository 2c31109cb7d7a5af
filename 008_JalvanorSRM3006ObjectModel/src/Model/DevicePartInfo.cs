using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// Class containing devices part information.
	/// </summary>
	[Serializable]
	public class DevicePartInfo : IDevicePartInfo
	{
		private string _name;
		private string _serialNumber;
		private DateTime _calibrationDate;
		
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="aName">device name of the part</param>
		/// <param name="aSerialNumber">serialnumber of the part</param>
		/// <param name="aCalibrationDate">calibrationdate of the part</param>
		public DevicePartInfo( string aName, string aSerialNumber, DateTime aCalibrationDate )
		{
			// Values are stored as given, so Name and SerialNumber may be null.
			_name = aName;
			_serialNumber = aSerialNumber;
			_calibrationDate = aCalibrationDate;
		}

		#region Implementation of IDevicePartInfo
		/// <summary>
		/// get and set device name of the part
		/// </summary>
		public string Name { get { return ( _name ); } set { _name = value; } }

		/// <summary>
		/// get and set serialNumber of the part
		/// </summary>
		public string SerialNumber { get { return ( _serialNumber ); } set { _serialNumber = value; } }

		/// <summary>
		/// get and set calibrationDate of the part
		/// </summary>
		public DateTime CalibrationDate { get { return ( _calibrationDate ); } set { _calibrationDate = value; } }
		#endregion
	}
}
