using System;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.Infrastructure.Interface;
namespace Jalvanor.SRM3006.Infrastructure.Library {
	/// <summary>
	/// Carries the user's date and time settings into a device transfer: whether the device clock
	/// is compared with the PC clock, and whether the user is asked before it is corrected.
	/// </summary>
	internal class DateTimeAdjuster : IDateTimeAdjuster {
		#region Public Interface
		/// <summary>
		/// Initializes a new instance of the <see cref="DateTimeAdjuster"/> class.
		/// </summary>
		/// <param name="checkDateTime">compare the device clock with the PC clock</param>
		/// <param name="correctDateTimeAutomatic">correct a deviation without asking</param>
		public DateTimeAdjuster(bool checkDateTime, bool correctDateTimeAutomatic) {
			_checkDateTime = checkDateTime;
			_correctDateTimeAutomatic = correctDateTimeAutomatic;
		}
		/// <summary>
		/// Asks the user whether the device clock is set to the PC clock; Yes means adjust.
		/// </summary>
		public DialogResult ShowRequestForAdjusting(DateTime deviceDate, DateTime pcDate) {
			var mb = new MessageBoxView(String.Format(LanguagePicker.Instance.GetValueForID("ID_AdjustDeviceDateTimeText"), deviceDate, pcDate),
				LanguagePicker.Instance.GetValueForID("ID_AdjustDeviceDateTimeTitle"), MessageBoxButtons.YesNo);
			return mb.ShowDialog();
		}
		/// <summary>
		/// Returns true, if the device clock has to be compared with the PC clock.
		/// </summary>
		public bool CheckDeviationAutomatically {
			get {
				return _checkDateTime;
			}
		}
		/// <summary>
		/// Returns true, if the user has to confirm a correction of the device clock.
		/// </summary>
		public bool RequestForConfirmation {
			get {
				return !_correctDateTimeAutomatic;
			}
		}
		#endregion
		#region Private Interface
		readonly bool _checkDateTime;
		readonly bool _correctDateTimeAutomatic;
		#endregion
	}
}
