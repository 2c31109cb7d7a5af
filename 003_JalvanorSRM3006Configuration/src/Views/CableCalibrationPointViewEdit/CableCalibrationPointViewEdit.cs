/*
 * Provides an edit dialog for an existing cable calibration point by reusing the add dialog, with
 * the add button hidden and the edit button and title relabelled. On confirm it reads the entered
 * values, then applies the frequency and afterwards the calibration value through the cable's
 * calibration point list. If either step fails, it shows that list's last error in a modal box and
 * returns false; otherwise it returns true.
 */
using System;
using System.Windows.Forms;

using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.Configuration.Views.CableCalibrationPointView;

namespace Jalvanor.SRM3006.Configuration.Views.CableCalibrationPointViewEdit
{
    public class CableCalibrationPointViewEdit : CableCalibrationPointViewAdd
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public CableCalibrationPointViewEdit(ICableCalibrationPointEntry entry, ICable cable) :
            base(null, entry, cable)
        {
            ShowAddButton = false;
            LocalizeEditButton("ID_ButtonEdit");
        }

        /// <param name="sender">
        /// Source generating the event.
        /// </param>
        /// <param name="e">
        /// EventArgs.
        /// </param>
        protected override bool PerformAction(object sender, EventArgs e)
        {
            // With no entry to edit, nothing changes and the action counts as done.
            if (_actualEntry == null) return true;
            double frequency;
            ICombinedSIUnit frequencyUnit;
            float factor;
            IUnitCableAttenuationFactor factorUnit;
            // If GetValuesEntered reports failure, the method returns false without showing a
            // message here.
            if (!GetValuesEntered(out frequency, out frequencyUnit, out factor, out factorUnit))
            {
                return false;
            }
            // The calibration value is attempted only after the frequency change succeeded.
            if (_actualCable.CalibrationPoints.TryChangeFrequencyValue(_actualEntry, frequency, frequencyUnit))
            {
                if (_actualCable.CalibrationPoints.TryChangeCalibrationValue(_actualEntry, factor, factorUnit))
                {
                    return true;
                }
            }
            // Whichever of the two calls failed, the message comes from the list's last recorded
            // error.
            string errorMessage = _actualCable.CalibrationPoints.GetLastError();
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
            // The title is assigned after the base localization, so this text is the one shown.
            this.Text = LanguagePicker.Instance.GetValueForID("ID_CalibrationPointViewTitle");
        }
    }
}
