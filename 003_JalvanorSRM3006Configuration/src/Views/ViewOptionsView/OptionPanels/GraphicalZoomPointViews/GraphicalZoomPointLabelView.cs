using System;
using System.Windows.Forms;

using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewTextBoxEditingControl;

namespace Jalvanor.SRM3006.Configuration.Views.ViewOptionsView.OptionPanels.GraphicalZoomPointViews
{
    /// <summary>
    /// Dialog to change the vertical minimum or maximum of the graphical zoom. The value is in
    /// the selected unit of the settings, which the dialog shows as a label. The settings are
    /// written only when the dialog is left with OK.
    /// </summary>
    public partial class GraphicalZoomPointLabelView : TZM2007Form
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
        public GraphicalZoomPointLabelView(GraphicalZoomRowIndex rowIndex, ViewOptionsSettings settings)
            : this(rowIndex, settings, null)
        {
        }

        /// <summary>
        /// Creates the dialog for the given row of the zoom table; the checker may reject the
        /// entered value.
        /// </summary>
        public GraphicalZoomPointLabelView(GraphicalZoomRowIndex rowIndex, ViewOptionsSettings settings, IGraphViewValueChecker valueChecker)
        {
            _rowIndex = rowIndex;
            _settings = settings;
            _valueChecker = valueChecker;

            DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Silver);
            InitializeComponent();
            LocalizeView();
            FillViewEntries();
        }

        #endregion

        #region Private Methods

        private void FillViewEntries()
        {
            if (_settings == null)
            {
                return;
            }

            lblUnit.Text = _settings.SelectedUnit;
            tbValue.Text = _rowIndex == GraphicalZoomRowIndex.VerticalMin
                ? _settings.VerticalValMin.ToString()
                : _settings.VerticalValMax.ToString();
        }

        private void LocalizeView()
        {
            Text = LanguagePicker.Instance.GetValueForID("ID_OptionGraphicalZoomTitle");
            lblValue.Text = _rowIndex == GraphicalZoomRowIndex.VerticalMin
                ? LanguagePicker.Instance.GetValueForID("ID_ZoomVerticalMinimum")
                : LanguagePicker.Instance.GetValueForID("ID_ZoomVerticalMaximum");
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
            if (!Double.TryParse(tbValue.Text, out value))
            {
                ShowError(LanguagePicker.Instance.GetValueForID("ID_InvalidValue"));
                return false;
            }

            string message;
            if (_valueChecker != null && !_valueChecker.CheckYValues((int)_rowIndex, _settings, value, out message))
            {
                ShowError(message);
                return false;
            }

            if (_rowIndex == GraphicalZoomRowIndex.VerticalMin)
            {
                _settings.VerticalValMin = value;
            }
            else
            {
                _settings.VerticalValMax = value;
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

        /// <summary>
        /// Negative values are allowed, since dB values may be below zero.
        /// </summary>
        private void tbValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            ValidatingKeyPressHelper.OnKeyPressOnlyNumericValues(e, tbValue.Text, tbValue.SelectionStart, tbValue.SelectionLength);
        }

        #endregion
    }
}
