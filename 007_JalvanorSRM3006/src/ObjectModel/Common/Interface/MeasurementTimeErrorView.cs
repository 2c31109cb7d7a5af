using System;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Common.Interface
{
    /// <summary>
    /// Asks for a measurement time when a setup sequence entry stores by time but has none. The
    /// time is entered as "hh:mm:ss" and given back in seconds.
    /// </summary>
    public partial class MeasurementTimeErrorView : Form
    {
        #region Fields

        private long _measurementTime;

        #endregion

        #region Construction

        public MeasurementTimeErrorView()
        {
            InitializeComponent();
            LocalizeThis();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the entered measurement time in seconds; valid after the dialog closed with OK.
        /// </summary>
        public long MeasurementTime
        {
            get { return _measurementTime; }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Accepts only a time above zero; otherwise the dialog stays open.
        /// </summary>
        private void _btnOk_Click(object sender, EventArgs e)
        {
            long seconds;
            if (!TryGetSeconds(_maskedTextBoxTime.Text, out seconds) || seconds <= 0)
            {
                _lblMessage.Text = LanguagePicker.Instance.GetValueForID("ID_ErrorInvalidMeasureTime");
                return;
            }

            _measurementTime = seconds;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        #region Helpers

        private void LocalizeThis()
        {
            Text = LanguagePicker.Instance.GetValueForID("ID_MeasurementTimeSec");
            _lblMessage.Text = LanguagePicker.Instance.GetValueForID("ID_MeasurementTimeMessage");
            _btnOk.Text = LanguagePicker.Instance.GetValueForID("ID_OkButtonMessageBox");
            _btnCancel.Text = LanguagePicker.Instance.GetValueForID("ID_CancelButtonMessageBox");
        }

        /// <summary>
        /// "hh:mm:ss" to seconds, for example "01:02:05" gives 3725.
        /// </summary>
        private static bool TryGetSeconds(string text, out long seconds)
        {
            seconds = 0;
            string[] parts = text.Split(':');
            if (parts.Length != 3)
            {
                return false;
            }

            int hours;
            int minutes;
            int secs;
            if (!int.TryParse(parts[0].Trim(), out hours)
                || !int.TryParse(parts[1].Trim(), out minutes)
                || !int.TryParse(parts[2].Trim(), out secs))
            {
                return false;
            }

            seconds = hours * 3600L + minutes * 60L + secs;
            return true;
        }

        #endregion
    }
}
