using System;
using System.Windows.Forms;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
    /// <summary>
    /// Settings of the device clock check: whether the device clock is compared with the PC clock
    /// at communication start, and whether the user is asked before the device clock is set.
    /// </summary>
    public class DateTimeAdjuster : IDateTimeAdjuster
    {
        #region Private members

        private readonly bool _checkDeviationAutomatically;

        private readonly bool _correctAutomatically;

        #endregion Private members

        #region Instantiation

        /// <summary>
        /// Creates the adjuster from the user settings.
        /// </summary>
        /// <param name="checkDeviationAutomatically">Compare the device clock with the PC clock.</param>
        /// <param name="correctAutomatically">Set the device clock without asking.</param>
        public DateTimeAdjuster(bool checkDeviationAutomatically, bool correctAutomatically)
        {
            _checkDeviationAutomatically = checkDeviationAutomatically;
            _correctAutomatically = correctAutomatically;
        }

        #endregion Instantiation

        #region IDateTimeAdjuster Members

        /// <summary>
        /// Asks the user whether the device clock shall be set to the PC clock.
        /// </summary>
        public DialogResult ShowRequestForAdjusting(DateTime deviceDate, DateTime pcDate)
        {
            string message = LanguagePicker.Instance.GetValueForID("ID_AdjustDeviceDateTime") + Environment.NewLine + Environment.NewLine
                + deviceDate.ToString("dd.MM.yy HH:mm:ss") + " -> " + pcDate.ToString("dd.MM.yy HH:mm:ss");
            MessageBoxView view = new MessageBoxView(message, LanguagePicker.Instance.GetValueForID("ID_InfoTitle"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            return view.ShowDialog();
        }

        /// <summary>
        /// The device clock is compared with the PC clock at communication start.
        /// </summary>
        public bool CheckDeviationAutomatically
        {
            get { return _checkDeviationAutomatically; }
        }

        /// <summary>
        /// The user is asked before the device clock is set.
        /// </summary>
        public bool RequestForConfirmation
        {
            get { return !_correctAutomatically; }
        }

        #endregion IDateTimeAdjuster Members
    }
}
