/*
 * Turns the add form into an edit form for one existing antenna calibration point, reusing the
 * base form's fields, parsing and localization. The base constructor fills the fields from the
 * entry, then this constructor hides the add button and relabels the OK button. On OK,
 * PerformAction sends the parsed frequency and calibration value to the antenna's calibration
 * point collection as two separate changes to the existing entry. GetCalValueForSpecificUnit
 * converts a typed factor between two antenna factor units at the typed frequency and returns it
 * as text.
 */
using System;
using System.Windows.Forms;
using Jalvanor.SRM3006.Configuration.Views.AntennaCalibrationPointView;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.Configuration.Views.AntennaCalibrationPointViewEdit
{
    public class AntennaCalibrationPointViewEdit : AntennaCalibrationPointViewAdd
    {
        #region Designer

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the local components container, if one was created, before the base form
        /// releases its own resources.
        /// </summary>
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
            components = new System.ComponentModel.Container();
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for the control
        /// </summary>
        /// <param name="entry">The selected entry</param>
        /// /// <param name="antenna">The actual Antennas, where the entry belongs to</param>
        public AntennaCalibrationPointViewEdit(IAntennaCalibrationPointEntry entry, IAntenna antenna, IUnitAntennaFactor shownUnit)
            : base(entry, antenna, shownUnit)
        {
            // This runs after the base constructor has already called the overridden LocalizeView,
            // so the edit button text set next is not overwritten by the base labels.
            ShowAddButton = false;
            LocalizeEditButton("ID_ButtonEdit");
        }

        #endregion 

        #region Overriden 

        /// <summary>
        /// Calc fucntion to calculate the value, according to the current selected unit type
        /// </summary>
        /// <param name="calUnit">The unit which type value should be returned</param>
        /// <returns>Returns the value for the required type Unit</returns>
        protected override string GetCalValueForSpecificUnit(string tbFactorValue, IUnitAntennaFactor calUnit, string tbFrequencyValue, object cbFrequencyUnit, IUnitAntennaFactor rememberCalUnit)
        {
            // The typed frequency is always turned into megahertz before the factor conversion,
            // whatever unit the combo box shows.
            var frequencyUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
            float tmpValue = 0;

            // Text that does not parse as a float, such as "abc", returns an empty string and no
            // conversion is attempted.
            if (!Single.TryParse(tbFactorValue, out tmpValue))
            {
                return string.Empty;
            }

            double tmpFrequency = 0;
            if (!Double.TryParse(tbFrequencyValue, out tmpFrequency))
            {
                return string.Empty;
            }
            // A selected item that is not an ICombinedSIUnit gives null here.
            var tmpFreqUnit = cbFrequencyUnit as ICombinedSIUnit;

            var frequency = (double)
                SrmUnitConverter.Convert(tmpFrequency, tmpFreqUnit, frequencyUnit);

            // Converts the factor from rememberCalUnit to calUnit at the megahertz frequency.
            var shownValue = (float)Jalvanor.SRM3006.ObjectModel.Utilities.Units.SrmUnitConverter.Convert(
                tmpValue,
                frequency,
                rememberCalUnit,
                calUnit);

            return shownValue.ToString();
        }
        
        protected override void LocalizeView()
        {
            // The base labels are set first and only the window title is replaced with the edit
            // title.
            base.LocalizeView();
            Text = LanguagePicker.Instance.GetValueForID("ID_CalibrationPointViewTitle");
        }

        /// <summary>
        /// Performs the save actions, and fullfills all checks
        /// </summary>
        /// <returns>Returns true if the actions was performed suecessfully</returns>
        protected override bool PerformAction()
        {
            // With no entry to edit, the error is logged and true is returned, so btnOk_Click
            // still closes the form.
            if (ActualEntry == null)
            {
                Alritra.Logging.Logger.WriteError("Error during edit an entry", Alritra.Logging.Category.Error);
                return true;
            }

            double frequency = 0;
            ICombinedSIUnit frequencyUnit;
            float calValue = 0;
            IUnitAntennaFactor calUnit = null;

            var valuesFilled = GetValuesEntered(out frequency, out frequencyUnit, out calValue, out calUnit);

            if (!valuesFilled)
            {
                return false;
            }

            // The calibration value change is tried only if the frequency change succeeds, because
            // of the short-circuit &&.
            if (ActualAntenna.CalibrationPoints.TryChangeFrequencyValue(
                ActualEntry,
                frequency,
                frequencyUnit) &&
                ActualAntenna.CalibrationPoints.TryChangeCalibrationValue(
                ActualEntry,
                calValue,
                calUnit))
            {
                return true;
            }
            // The collection must implement ITryParsePattern so its last error text can be shown;
            // the cast throws otherwise.
            var error = ((ITryParsePattern)ActualAntenna.CalibrationPoints).GetLastError();
            var messView = new MessageBoxView(error,
                       LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
            messView.ShowDialog();
            return false;
        }
        #endregion
    }
}
