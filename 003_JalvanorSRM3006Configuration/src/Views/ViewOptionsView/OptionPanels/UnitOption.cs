using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Configuration.Views.ViewOptionsView.OptionPanels
{
    /// <summary>
    /// Option panel with the unit in which the values of the shown item are displayed. The unit
    /// cell is edited with a ComboBox that lists <see cref="ViewOptionsSettings.UnitList"/>.
    /// </summary>
    public partial class UnitOption : UserControl
    {
        #region Fields

        private const int RowIndexUnit = 0;
        private const int ColumnIndexValue = 1;

        #endregion

        #region Events

        /// <summary>
        /// Raised when the panel is expanded or collapsed, so the host can lay out again.
        /// </summary>
        public event EventHandler UnitOptionSizeChanged;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the panel with its single unit row.
        /// </summary>
        public UnitOption()
        {
            InitializeComponent();
            dataGridViewX1.Rows.Add();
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
        /// Gets the index of the unit row.
        /// </summary>
        public int GetRowIndexUnit
        {
            get { return RowIndexUnit; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Fills the unit list and the selected unit from the settings.
        /// </summary>
        public void FillDatas(ViewOptionsSettings settings)
        {
            if (settings == null)
            {
                return;
            }

            LocalizeView();

            DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)dataGridViewX1.Rows[RowIndexUnit].Cells[ColumnIndexValue];
            cell.Items.Clear();
            foreach (string unit in settings.UnitList)
            {
                cell.Items.Add(unit);
            }
            if (settings.SelectedUnit != null && !cell.Items.Contains(settings.SelectedUnit))
            {
                cell.Items.Add(settings.SelectedUnit);
            }
            cell.Value = settings.SelectedUnit;
        }

        #endregion

        #region Private Methods

        private void LocalizeView()
        {
            expandablePanel1.TitleText = LanguagePicker.Instance.GetValueForID("ID_UnitValueUnit");
            dataGridViewX1.Rows[RowIndexUnit].Cells[0].Value = LanguagePicker.Instance.GetValueForID("ID_SetupUnit");
        }

        private void expandablePanel1_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            OptionPanelHelper.SetPanelHeight(this, expandablePanel1, dataGridViewX1);
            if (UnitOptionSizeChanged != null)
            {
                UnitOptionSizeChanged(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
