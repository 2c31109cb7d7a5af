/*
 * Edits one frequency bound of the graphical zoom. The constructor stores the row, the settings
 * and the optional checker, then lists every unit and loads that row's value and unit into the
 * text box and combo box. OK parses the text, lets the checker veto it, and only then writes value
 * and unit back into the shared settings object; Cancel writes nothing. Without settings the
 * dialog opens with an empty value, and OK just closes it with an OK result. FrequencyMin selects
 * the minimum fields, and any other row selects the maximum fields.
 */
using System;
using System.Windows.Forms;

using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewTextBoxEditingControl;

namespace Jalvanor.SRM3006.Configuration.Views.ViewOptionsView.OptionPanels.GraphicalZoomPointViews
{
    /// <summary>
    /// Dialog to change the frequency minimum or maximum of the graphical zoom, as a value and a
    /// frequency unit. The settings are written only when the dialog is left with OK.
    /// </summary>
    public partial class GraphicalZoomPointView : TZM2007Form
    {
        #region Fields

        private readonly GraphicalZoomRowIndex _rowIndex;
        private readonly ViewOptionsSettings _settings;
        private readonly IGraphViewValueChecker _valueChecker;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the dialog for the given row of the zoom table.
        /// </summary>
        public GraphicalZoomPointView(GraphicalZoomRowIndex rowIndex, ViewOptionsSettings settings)
            : this(rowIndex, settings, null)
        {
        }

        /// <summary>
        /// Creates the dialog for the given row of the zoom table; the checker may reject the
        /// entered value.
        /// </summary>
        public GraphicalZoomPointView(GraphicalZoomRowIndex rowIndex, ViewOptionsSettings settings, IGraphViewValueChecker valueChecker)
        {
            _rowIndex = rowIndex;
            _settings = settings;
            _valueChecker = valueChecker;

            // InitializeComponent must run before LocalizeView and FillViewEntries, which use its
            // controls; the fields are assigned first because both read _rowIndex.
            DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Silver);
            InitializeComponent();
            LocalizeView();
            FillViewEntries();
        }

        #endregion

        #region Private Methods

        private void FillViewEntries()
        {
            // One unit object per enum key is added before the null check, so the list is filled
            // even when there are no settings.
            foreach (CombinedSIUnitKeys key in Enum.GetValues(typeof(CombinedSIUnitKeys)))
            {
                cbUnit.Items.Add(UnitFlyweightFactory.Instance.GetCombinedSIUnit(key));
            }

            if (_settings == null)
            {
                return;
            }

            if (_rowIndex == GraphicalZoomRowIndex.FrequencyMin)
            {
                tbValue.Text = _settings.FreqValMin.ToString();
                // If the stored unit equals none of the listed items, nothing is selected, and OK
                // then shows the invalid-value message until a unit is picked.
                cbUnit.SelectedItem = _settings.FreqMinUnit;
            }
            else
            {
                tbValue.Text = _settings.FreqValMax.ToString();
                cbUnit.SelectedItem = _settings.FreqMaxUnit;
            }
        }

        private void LocalizeView()
        {
            Text = LanguagePicker.Instance.GetValueForID("ID_OptionGraphicalZoomTitle");
            lblValue.Text = _rowIndex == GraphicalZoomRowIndex.FrequencyMin
                ? LanguagePicker.Instance.GetValueForID("ID_ZoomFrequencyMinimum")
                : LanguagePicker.Instance.GetValueForID("ID_ZoomFrequencyMaximum");
            btnOk.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonOk");
            btnCancel.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonClose");
        }

        /// <summary>
        /// Takes the entered value into the settings; returns false if it is not a number or the
        /// checker rejects it.
        /// </summary>
        private bool PerformAction()
        {
            double value;
            ICombinedSIUnit unit = cbUnit.SelectedItem as ICombinedSIUnit;
            // Unparsable text and a missing unit give the same message; parsing uses the current
            // culture, so "1,5" reads as 1.5 where the comma is the decimal separator.
            if (!Double.TryParse(tbValue.Text, out value) || unit == null)
            {
                ShowError(LanguagePicker.Instance.GetValueForID("ID_InvalidValue"));
                return false;
            }

            string message;
            // The settings still hold the old bounds while the checker runs, because nothing is
            // written until it passes; it gets the row as an int and the value without its unit.
            if (_valueChecker != null && !_valueChecker.CheckYValues((int)_rowIndex, _settings, value, out message))
            {
                ShowError(message);
                return false;
            }

            // Value and unit are written together only after both checks pass, so a rejected entry
            // leaves the settings unchanged.
            if (_rowIndex == GraphicalZoomRowIndex.FrequencyMin)
            {
                _settings.FreqValMin = value;
                _settings.FreqMinUnit = unit;
            }
            else
            {
                _settings.FreqValMax = value;
                _settings.FreqMaxUnit = unit;
            }
            return true;
        }

        private void ShowError(string message)
        {
            var view = new MessageBoxView(message,
                                          LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                                          MessageBoxButtons.OK, MessageBoxIcon.Error);
            view.ShowDialog();
        }

        #endregion

        #region GUI Eventhandling

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With null settings there is nothing to write, so OK closes at once; otherwise a
            // failed entry keeps the dialog open for correction.
            if (_settings == null || PerformAction())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void tbValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Unlike the label dialog, which accepts negative numbers, this uses the filter
            // variant for positive frequency values.
            ValidatingKeyPressHelper.OnKeyPressOnlyPositiveNumericValuesFrequence(e, tbValue.Text, tbValue.SelectionStart, tbValue.SelectionLength);
        }

        #endregion
    }
}
