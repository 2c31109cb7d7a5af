/*
 * Edits an existing external-device calibration point, reusing the add dialog with its add button
 * hidden. On confirm, the entered frequency and factor are read, then written to the entry through
 * the collection: frequency first, then calibration value. If either change fails, the
 * collection's last error is shown in a message box and the action returns false.
 */
using System;
using System.Windows.Forms;

using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.Configuration.Views.ExternalDeviceCalibrationPointView;

namespace Jalvanor.SRM3006.Configuration.Views.ExternalDeviceCalibrationPointViewEdit
{
    /// <summary>
    /// Dialog to change a calibration point of an external device.
    /// </summary>
    public class ExternalDeviceCalibrationPointViewEdit : ExternalDeviceCalibrationPointViewAdd
    {
        public ExternalDeviceCalibrationPointViewEdit(IExternalDeviceCalibrationPointEntry entry, IExternalDeviceCalibrationPointCollection collection) :
            base(null, entry, collection)
        {
            ShowAddButton = false;
            LocalizeEditButton("ID_ButtonEdit");
        }

        /// <summary>
        /// Changes frequency and calibration value of the entry.
        /// </summary>
        protected override bool PerformAction(object sender, EventArgs e)
        {
            // With no entry to change there is nothing to write, so the action counts as done.
            if (_actualEntry == null) return true;
            double frequency;
            ICombinedSIUnit frequencyUnit;
            float factor;
            IUnitExternalDeviceAttenuationFactor factorUnit;
            // Input that cannot be read returns false here without showing a message.
            if (!GetValuesEntered(out frequency, out frequencyUnit, out factor, out factorUnit))
            {
                return false;
            }
            // The frequency is changed first; nothing here reverts it if the calibration change
            // then fails.
            if (_actualCollection.TryChangeFrequencyValue(_actualEntry, frequency, frequencyUnit))
            {
                if (_actualCollection.TryChangeCalibrationValue(_actualEntry, factor, factorUnit))
                {
                    return true;
                }
            }
            // Reached only when one of the two changes failed. The collection must also implement
            // ITryParsePattern, or this cast throws InvalidCastException.
            string errorMessage = ((ITryParsePattern)_actualCollection).GetLastError();
            MessageBoxView msgBox =
                new MessageBoxView(
                    errorMessage,
                    LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            msgBox.ShowDialog();
            return false;
        }

        protected override void LocalizeView()
        {
            base.LocalizeView();
            // Set after the base localization so that this title is the one that remains.
            this.Text = LanguagePicker.Instance.GetValueForID("ID_CalibrationPointViewTitle");
        }
    }
}
