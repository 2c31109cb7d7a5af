using System;
using System.Windows.Forms;

using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;

using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewTextBoxEditingControl;
using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.Configuration.Views.ExternalDeviceCalibrationPointView
{
    /// <summary>
    /// Dialog to add a calibration point to one table of an external device (the table for the
    /// switched-on or the switched-off state).
    /// </summary>
    public partial class ExternalDeviceCalibrationPointViewAdd : TZM2007Form
    {
        #region Members

        /// <summary>
        /// Stores the calibration point table the dialog writes into
        /// </summary>
        protected IExternalDeviceCalibrationPointCollection _actualCollection = null;

        /// <summary>
        /// Stores the entry based on construction by an existing entry
        /// </summary>
        protected IExternalDeviceCalibrationPointEntry _actualEntry = null;

        /// <summary>
        /// Stores the shown calibration unit
        /// </summary>
        private IUnitExternalDeviceAttenuationFactor _shownFactorUnit = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for the control
        /// </summary>
        /// <param name="calUnit">The shown calibration unit; null takes the unit of the entry</param>
        /// <param name="entry">The selected entry</param>
        /// <param name="collection">The calibration point table where the entry belongs to</param>
        public ExternalDeviceCalibrationPointViewAdd(IUnitExternalDeviceAttenuationFactor calUnit, IExternalDeviceCalibrationPointEntry entry, IExternalDeviceCalibrationPointCollection collection)
        {
            if (collection == null)
            {
                throw new ArgumentException("Collection must not be null");
            }
            if (calUnit == null && entry == null)
            {
                throw new ArgumentException();
            }
            _actualCollection = collection;
            _actualEntry = entry;
            _shownFactorUnit = calUnit != null ? calUnit : entry.CalUnit;

            DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Silver);
            InitializeComponent();
            LocalizeView();
            FillViewEntries();
        }

        /// <summary>
        /// Constructor for the control
        /// </summary>
        /// <param name="calUnit">The shown calibration unit</param>
        /// <param name="collection">The calibration point table where the entry is added</param>
        public ExternalDeviceCalibrationPointViewAdd(IUnitExternalDeviceAttenuationFactor calUnit, IExternalDeviceCalibrationPointCollection collection) :
            this(calUnit, null, collection)
        {
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Fills the view with given values
        /// </summary>
        private void FillViewEntries()
        {
            foreach (CombinedSIUnitKeys key in Enum.GetValues(typeof(CombinedSIUnitKeys)))
            {
                cbFrequencyUnit.Items.Add(UnitFlyweightFactory.Instance.GetCombinedSIUnit(key));
            }

            cbFrequencyUnit.SelectedIndex = 0;

            lblFactorUnit.Text = _shownFactorUnit.ToString();

            if (_actualEntry == null)
            {
                return;
            }

            tbFrequencyValue.Text = ShownEntryHelper.Instance.ShownFreqValue(_actualEntry.Frequency,
                    _actualEntry.FrequencyUnit).ToString();

            cbFrequencyUnit.SelectedItem = ShownEntryHelper.Instance.ShownFreqUnit(_actualEntry.Frequency,
                _actualEntry.FrequencyUnit);

            tbFactorValue.Text = _actualEntry.CalValue.ToString();
        }

        /// <summary>
        /// Helper method to retrieve all entered values
        /// </summary>
        /// <param name="frequency">Output parameter for the frequency</param>
        /// <param name="frequencyUnit">Output parameter for the frequency unit</param>
        /// <param name="calValue">Output parameter for the calValue</param>
        /// <param name="calUnit">Output parameter for the calibration unit</param>
        /// <returns>Returns true if it was succesfully</returns>
        protected bool GetValuesEntered(out double frequency, out ICombinedSIUnit frequencyUnit, out float calValue, out IUnitExternalDeviceAttenuationFactor calUnit)
        {
            frequency = 0;
            frequencyUnit = null;
            calValue = 0;
            calUnit = null;

            if (!Double.TryParse(tbFrequencyValue.Text, out frequency))
            {
                var view = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_InvalidValue"),
                                             LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                                             MessageBoxButtons.OK, MessageBoxIcon.Error);
                view.ShowDialog();
                return false;
            }

            frequencyUnit = cbFrequencyUnit.SelectedItem as ICombinedSIUnit;

            if (!Single.TryParse(tbFactorValue.Text, out calValue))
            {
                var view = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_InvalidValue"),
                                             LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                                             MessageBoxButtons.OK, MessageBoxIcon.Error);
                view.ShowDialog();
                return false;
            }

            calUnit = _shownFactorUnit;

            return true;
        }

        /// <summary>
        /// Sets the texts of the dialog in the selected language.
        /// </summary>
        protected virtual void LocalizeView()
        {
            Text = LanguagePicker.Instance.GetValueForID("ID_CalibrationPointViewTitleAdd");
            lblFrequency.Text = LanguagePicker.Instance.GetValueForID("ID_Frequency");
            lblFactor.Text = LanguagePicker.Instance.GetValueForID("ID_FactorAttenuation");
            btnAdd.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonAdd");
            btnOk.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonAddAndClose");
            btnClose.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonClose");
        }

        /// <summary>
        /// Sets the text of the action button.
        /// </summary>
        protected void LocalizeEditButton(string textId)
        {
            btnOk.Text = LanguagePicker.Instance.GetValueForID(textId);
        }

        #endregion

        #region GUI Eventhandling

        /// <summary>
        /// Gets or sets the visiblity of the add button on top
        /// </summary>
        protected bool ShowAddButton
        {
            get { return btnAdd.Visible; }
            set { btnAdd.Visible = value; }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            PerformAction(sender, e);
        }

        /// <summary>
        /// Performs the save actions, and fullfills all checks
        /// </summary>
        /// <returns>Returns true if the actions was performed suecessfully</returns>
        protected virtual bool PerformAction(object sender, EventArgs e)
        {
            double frequency = 0;
            ICombinedSIUnit frequencyUnit;
            float calValue = 0;
            IUnitExternalDeviceAttenuationFactor calUnit = null;

            if (!GetValuesEntered(out frequency, out frequencyUnit, out calValue, out calUnit))
            {
                return false;
            }

            IExternalDeviceCalibrationPointEntry newEntry;
            try
            {
                newEntry = new ExternalDeviceCalibrationPointEntry(frequency, frequencyUnit, calValue, calUnit);
            }
            catch (Exception ex)
            {
                var view = new MessageBoxView(ex.Message,
                       LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                view.ShowDialog();
                return false;
            }

            if (_actualCollection.TryAdd(newEntry))
            {
                _actualEntry = newEntry;
                return true;
            }

            var error = ((ITryParsePattern)_actualCollection).GetLastError();
            var messView = new MessageBoxView(error,
                       LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
            messView.ShowDialog();
            return false;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (PerformAction(sender, e))
            {
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tbFrequencyValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            ValidatingKeyPressHelper.OnKeyPressOnlyPositiveNumericValuesFrequence(e, tbFrequencyValue.Text, tbFrequencyValue.SelectionStart, tbFrequencyValue.SelectionLength);
        }

        /// <summary>
        /// Negative values are allowed here, since an amplifying device has a negative attenuation.
        /// </summary>
        private void tbFactorValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            ValidatingKeyPressHelper.OnKeyPressOnlyNumericValues(e, tbFactorValue.Text, tbFactorValue.SelectionStart, tbFactorValue.SelectionLength);
        }

        #endregion
    }
}
