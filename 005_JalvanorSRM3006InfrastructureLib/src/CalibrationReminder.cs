/*
 * Keeps one shared record of which devices, identified by serial number, have already been checked
 * for calibration. It also exposes the user's reminder settings and shows a localized reminder
 * box. Callers use DeviceAlreadyChecked and AddCheckedDevice together so each serial number is
 * checked only once while the instance lives.
 */
using System.Collections;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Device_Communication;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.Infrastructure.Interface;
namespace Jalvanor.SRM3006.Infrastructure.Library {
	internal class CalibrationReminder : ICalReminder {
		#region Public Interface
		/// <summary>
		/// The instance is created lazily on first access. Because the constructor is private, this
		/// property is the only way to get an instance, so every caller shares one set of checked
		/// serial numbers.
		/// </summary>
		public static CalibrationReminder Instance {
			get {
				if (_instance == null)
					_instance = new CalibrationReminder();
				return _instance;
			}
		}
		/// <summary>
		/// Shows the calibration reminder message box.
		/// </summary>
		public void ShowReminder() {
			var mb = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_MeterShouldBeCalibrated"),
				LanguagePicker.Instance.GetValueForID("ID_InfoTitle"), MessageBoxButtons.OK);
			mb.ShowDialog();
		}
		/// <summary>
		/// Returns true, if the calibration date has to be checked.
		/// </summary>
		public bool CheckCalDate {
			get {
				return SRMUserSettings.Instance.DoRemindForCalibration;
			}
		}
		/// <summary>
		/// Returns the number of days before a calibration was necessary.
		/// </summary>
		public int DaysBeforeDueDate {
			get {
				return SRMUserSettings.Instance.DaysBeforeDueDate;
			}
		}
		public void AddCheckedDevice(VersionInfo info) {
			if (info == null) { return; }
			// The duplicate check must come first because Hashtable.Add throws on a key that
			// already exists. The serial number is stored as both key and value, so only whether
			// the key is present matters.
			if (DeviceAlreadyChecked(info)) { return; }
			_checkDevices.Add(info.SerialNumber, info.SerialNumber);
		}
		public bool DeviceAlreadyChecked(VersionInfo info) {
			if (info == null) return false;
			if (info.SerialNumber == null) return false;
			if (!_checkDevices.ContainsKey(info.SerialNumber)) { return false; }
			return true;
		}
		#endregion
		#region Private Interface
		private CalibrationReminder() {
			_checkDevices = new Hashtable();
		}
		static CalibrationReminder _instance;
		Hashtable _checkDevices;
		#endregion
	}
}
