using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvanor.SRM3006.Configuration.Views.ViewOptionsView.OptionPanels.GraphicalZoomPointViews;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Configuration.Views.ViewOptionsView.OptionPanels
{
    /// <summary>
    /// Option panel with the shown range of the graph: vertical minimum and maximum, frequency
    /// minimum and maximum. The values are changed in dialogs opened by the button of each row.
    /// </summary>
    public partial class GraphicalZoomOption : UserControl
    {
        #region Fields

        private const int ColumnIndexValue = 1;
        private const int ColumnIndexUnit = 2;
        private const int ColumnIndexButton = 3;

        #endregion

        #region Events

        /// <summary>
        /// Raised when the panel is expanded or collapsed, so the host can lay out again.
        /// </summary>
        public event EventHandler GraphicalZoomOptionSizeChanged;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the panel with one row for each <see cref="GraphicalZoomRowIndex"/>.
        /// </summary>
        public GraphicalZoomOption()
        {
            InitializeComponent();
            dataGridViewX1.Rows.Add(4);
            LocalizeView();
            OptionPanelHelper.SetPanelHeight(this, expandablePanel1, dataGridViewX1);
            expandablePanel1.ExpandedChanged += expandablePanel1_ExpandedChanged;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the size the panel needs to show all its rows.
        /// </summary>
        public Size GetControlMinSize
        {
            get { return new Size(GetControlMinWidth, Height); }
        }

        /// <summary>
        /// Gets the width the panel needs to show its columns.
        /// </summary>
        public int GetControlMinWidth
        {
            get { return OptionPanelHelper.GetColumnsWidth(dataGridViewX1); }
        }

        /// <summary>
        /// Gets the index of the column with the buttons that open the value dialogs.
        /// </summary>
        public int GetColumnIndexButton
        {
            get { return ColumnIndexButton; }
        }

        /// <summary>
        /// Gets the index of the vertical minimum row.
        /// </summary>
        public int GetRowIndexYMin
        {
            get { return (int)GraphicalZoomRowIndex.VerticalMin; }
        }

        /// <summary>
        /// Gets the index of the vertical maximum row.
        /// </summary>
        public int GetRowIndexYMax
        {
            get { return (int)GraphicalZoomRowIndex.VerticalMax; }
        }

        /// <summary>
        /// Gets the index of the frequency minimum row.
        /// </summary>
        public int GetRowIndexFMin
        {
            get { return (int)GraphicalZoomRowIndex.FrequencyMin; }
        }

        /// <summary>
        /// Gets the index of the frequency maximum row.
        /// </summary>
        public int GetRowIndexFMax
        {
            get { return (int)GraphicalZoomRowIndex.FrequencyMax; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Shows the range of the settings: the vertical limits in the selected unit, the
        /// frequency limits each in its own unit.
        /// </summary>
        public void FillDatas(ViewOptionsSettings settings)
        {
            if (settings == null)
            {
                return;
            }

            LocalizeView();

            SetRow(GetRowIndexYMin, settings.VerticalValMin, settings.SelectedUnit);
            SetRow(GetRowIndexYMax, settings.VerticalValMax, settings.SelectedUnit);
            SetRow(GetRowIndexFMin, settings.FreqValMin, settings.FreqMinUnit);
            SetRow(GetRowIndexFMax, settings.FreqValMax, settings.FreqMaxUnit);
        }

        #endregion

        #region Private Methods

        private void SetRow(int rowIndex, double value, object unit)
        {
            DataGridViewRow row = dataGridViewX1.Rows[rowIndex];
            row.Cells[ColumnIndexValue].Value = value.ToString("0.###");
            row.Cells[ColumnIndexUnit].Value = unit != null ? unit.ToString() : string.Empty;
        }

        private void LocalizeView()
        {
            expandablePanel1.TitleText = LanguagePicker.Instance.GetValueForID("ID_OptionGraphicalZoomTitle");
            dataGridViewX1.Rows[GetRowIndexYMin].Cells[0].Value = LanguagePicker.Instance.GetValueForID("ID_ZoomVerticalMinimum");
            dataGridViewX1.Rows[GetRowIndexYMax].Cells[0].Value = LanguagePicker.Instance.GetValueForID("ID_ZoomVerticalMaximum");
            dataGridViewX1.Rows[GetRowIndexFMin].Cells[0].Value = LanguagePicker.Instance.GetValueForID("ID_ZoomFrequencyMinimum");
            dataGridViewX1.Rows[GetRowIndexFMax].Cells[0].Value = LanguagePicker.Instance.GetValueForID("ID_ZoomFrequencyMaximum");
        }

        private void expandablePanel1_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            OptionPanelHelper.SetPanelHeight(this, expandablePanel1, dataGridViewX1);
            if (GraphicalZoomOptionSizeChanged != null)
            {
                GraphicalZoomOptionSizeChanged(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
