/*
 * Displays and edits one service table: a two-row header grid for the short and long names, and a
 * virtual-mode grid listing each entry's lower frequency, upper frequency, name and RBW. The
 * presenter hands a table to ShowItem, which either shows an error text or calls FillData.
 * FillData detaches the grid handlers, writes the header, sorts the entries into sortedServices,
 * tags every row with its entry and attaches the handlers again. CellValueNeeded then reads
 * sortedServices by row index, and cell edits, dialogs and deletions are passed to the presenter.
 * Two sort fields, set by column header clicks, choose the order used on the next refill.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Jalvanor.SRM3006.Configuration.GridHelper;
using Jalvanor.SRM3006.Configuration.Properties;
using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.Configuration.Views.DeleteItemsAnimationView;
using Jalvanor.SRM3006.Configuration.Views.ServiceAddRangeDialogView;
using Jalvanor.SRM3006.Configuration.Views.ServiceTableEditView;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.Configuration.Views;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.Windows.Forms;
using Jalvanor.SRM3006.Windows.Forms.SRMInterchange;
using SRMUserControls;
using Jalvanor.SRM3006.Windows.Forms.Controls;
using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewCellImplementations;
using SRMInterchange;
using SRMInterchange.Helper;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using Alritra.Logging;

namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// Smart part view that the presenter drives through IServiceView. It also serves toolbar
    /// registration, clipboard copy and minimum-scroll-size queries. The presenter is injected
    /// through the Presenter setter and is disposed together with this view.
    /// </summary>
    [SmartPart]
	public class ServiceView : UserControl, IServiceView, IRegisterToolbarEvents, IProvideCopyToClipboardData, IScrollbarMinSizeInfo
    {

        /// <summary>
        /// Column indexes of the entry grid. They must match the order in which InitTable adds the
        /// columns: lower frequency, upper frequency and name first, then RBW through AddRbwColumn.
        /// </summary>
        private const int ColumnIndexLowerFrequency = 0;
        private const int ColumnIndexUpperFrequency = 1;
        private const int ColumnIndexName = 2;
        private const int ColumnIndexRBW = 3;

        /// <summary>
        /// Column and row layout of the header grid. The ID column holds the localized row labels
        /// and the Value column holds the editable names. InitHeader adds NumberHeaderRows rows
        /// once, and later code indexes them directly.
        /// </summary>
        private const int ColumnIndexID = 0;
        private const int ColumnIndexValue = 1;
        private const int NumberHeaderRows = 2;

        /// <summary>
        /// Header row indexes, used when validating name edits and when localizing the labels.
        /// </summary>
        private const int RowIndexLongName = 1;
        private const int RowIndexShortName = 0;

        /// <summary>
        /// Table currently on screen. FillData compares a newly passed table against it by
        /// reference, and sorting is reset only when a different table arrives.
        /// </summary>
        private IServiceTable _shownServiceTable;
        /// <summary>
        /// Screen cursor position recorded on double-click or when the context menu opens. It lets
        /// PerformActionBeforeShowModifyForm resolve the row the user pointed at.
        /// </summary>
        private Point _cursorBeforecontextMenuOpened = new Point(0, 0);
        /// <summary>
        /// Sort state for the two frequency columns. A header click sets the clicked column and
        /// resets the other to NoneSort, so at most one of them is active at a time. The default is
        /// ascending by lower frequency.
        /// </summary>
        private compMethod _sortingMethodFreqLower = compMethod.SortAscending;
        private compMethod _sortingMethodFreqUpper = compMethod.NoneSort;
        /// <summary>
        /// Backing list for virtual mode. Index i holds the entry shown in row i, and row i's Tag
        /// holds that same entry. FillTableData rebuilds it in place.
        /// </summary>
        private List<IServiceTableEntry> sortedServices;
        /// <summary>
        /// Text of the table cell most recently entered. A frequency edit that cannot be parsed is
        /// reset to this text.
        /// </summary>
        private string _rememberContent;
        private Size _minViewSize = new Size();
        private CategoryHelper<Presenter<IServiceView>, IServiceView> _helper;
        private ServiceViewPresenter _presenter;

        private IContainer components;
        private ContextMenuStrip contextMenuStripTableGrid;
        private ToolStripMenuItem addNewItemToolStripMenuItem;
        private ToolStripMenuItem editItemToolStripMenuItem;
        private ToolStripMenuItem removeToolStripMenuItem;
        private Label errorText;
        private TableLayoutPanel tableLayoutPanel1;
        private ItemHeaderGridView headerGrid;
        private ItemTableGridView tableGrid;
        private DevComponents.DotNetBar.LabelX _lblStorageName;
        private DevComponents.DotNetBar.PanelEx _mainLayoutPanel;
        private ToolStripMenuItem addRangeToolStripMenuItem;

        /// <summary>
        /// Built lazily on first access. It captures whatever _presenter holds at that moment
        /// together with the inner header and table grids. The first access must therefore come
        /// after the presenter has been injected, or the helper keeps a null presenter.
        /// </summary>
        public CategoryHelper<Presenter<IServiceView>, IServiceView> Helper
        {
            get
            {
                if (_helper == null)
                {
                    _helper = new CategoryHelper<Presenter<IServiceView>, IServiceView>(_presenter, headerGrid.dataGridView1, tableGrid.dataGridView1, null);
                }
                return _helper;
            }
        }

        /// <summary>
        /// InitializeComponent must run first because every later step touches the created grids.
        /// InitView adds the columns and header rows before any handler can fire. The Delete-key
        /// handler is attached only here and is not part of the register/deregister cycle, so it
        /// stays active while the other handlers are detached.
        /// </summary>
        public ServiceView()
        {
            InitializeComponent();

            errorText.VisibleChanged += errorText_VisibleChanged;
            InitView();
            InitialRegisterEvents();

            tableGrid.dataGridView1.KeyDown += dataGridView1_KeyDown_Service;

            sortedServices = new List<IServiceTableEntry>();
        }

        /// <summary>
        /// Runs whenever the error text is shown, i.e. when no valid table is on screen, and
        /// disables the category edit buttons. Hiding the text does nothing here.
        /// </summary>
        private void errorText_VisibleChanged(object sender, EventArgs e)
        {
            if (!errorText.Visible)
            {
                return;
            }

            Helper.DisableAllCategoryEditButtons();
        }

        /// <summary>
        /// First registration from the constructor. It omits the toolbar events, which go through
        /// Helper and the presenter. The table DataError handler is attached only here and is never
        /// detached by DeRegisterTableEvents, so it stays for the view's lifetime.
        /// </summary>
        private void InitialRegisterEvents()
        {
            tableGrid.dataGridView1.DataError += dataGridView1_DataError;
            RegisterHeaderEvents();
            RegisterTableEvents();
        }

        /// <summary>
        /// Full registration, including the toolbar. FillData calls it after refilling the grids,
        /// and it pairs with DeRegisterEvents.
        /// </summary>
        private void RegisterEvents()
        {
            RegisterHeaderEvents();
            RegisterTableEvents();
            RegisterToolbarEvents();
        }

        /// <summary>
        /// Called before the grids are written by code and when no valid table is shown. Without
        /// it, programmatic cell writes would raise CellValueChanged or CellValidating and push the
        /// values back to the presenter as if the user had edited them.
        /// </summary>
        private void DeRegisterEvents()
        {
            DeRegisterHeaderEvents();
            DeRegisterTableEvents();
            DeRegisterToolbarEvents();
        }

        /// <summary>
        /// Each removal here mirrors an addition in RegisterTableEvents. If the two lists diverge,
        /// handlers pile up across fill cycles and fire several times per edit.
        /// </summary>
        private void DeRegisterTableEvents()
        {
            tableGrid.dataGridView1.DoubleClick -= dataGridView1_DoubleClick;
            tableGrid.dataGridView1.EditingControlShowing -= tableDataGridView1_EditingControlShowing;
            tableGrid.dataGridView1.ColumnHeaderMouseClick -= dataGridView1_ColumnHeaderMouseClick;
            tableGrid.dataGridView1.CellEnter -= tableDataGridView1_CellEnter;
            tableGrid.dataGridView1.CellValueChanged -= tableDataGridView1_CellValueChanged;
            tableGrid.dataGridView1.GotFocus -= TableGrid_GotFocus;
            tableGrid.dataGridView1.CellValueNeeded -= TabledataCellValueNeeded;
            tableGrid.dataGridView1.KeyPress -= dataGridView1_KeyPress;
        }

        private void DeRegisterHeaderEvents()
        {
            headerGrid.dataGridView1.DataError += dataGridView1_DataError;
            headerGrid.dataGridView1.CellValidating -= dataGridView1_CellValidating;
            headerGrid.dataGridView1.GotFocus -= HeaderGrid_GotFocus;
            headerGrid.dataGridView1.KeyPress -= dataGridView1_KeyPress;
        }

        private void RegisterTableEvents()
        {
            tableGrid.dataGridView1.DoubleClick += dataGridView1_DoubleClick;
            tableGrid.dataGridView1.EditingControlShowing += tableDataGridView1_EditingControlShowing;
            tableGrid.dataGridView1.ColumnHeaderMouseClick += dataGridView1_ColumnHeaderMouseClick;
            tableGrid.dataGridView1.CellEnter += tableDataGridView1_CellEnter;
            tableGrid.dataGridView1.CellValueChanged += tableDataGridView1_CellValueChanged;
            tableGrid.dataGridView1.GotFocus += TableGrid_GotFocus;
            tableGrid.dataGridView1.CellValueNeeded += TabledataCellValueNeeded;
            tableGrid.dataGridView1.KeyPress += dataGridView1_KeyPress;
        }

        private void RegisterHeaderEvents()
        {
            headerGrid.dataGridView1.CellValidating += dataGridView1_CellValidating;
            headerGrid.dataGridView1.GotFocus += HeaderGrid_GotFocus;
            headerGrid.dataGridView1.KeyPress += dataGridView1_KeyPress;
        }

        /// <summary>
        /// Focus switches the active-table look, so only one of the two grids appears active at a
        /// time.
        /// </summary>
        private void HeaderGrid_GotFocus(object sender, EventArgs e)
        {
            TableGridHelper.ShowTableAsActive(headerGrid.dataGridView1, true);
            TableGridHelper.ShowTableAsActive(tableGrid.dataGridView1, false);
        }

        private void TableGrid_GotFocus(object sender, EventArgs e)
        {
            TableGridHelper.ShowTableAsActive(headerGrid.dataGridView1, false);
            TableGridHelper.ShowTableAsActive(tableGrid.dataGridView1, true);
        }

        /// <summary>
        /// When a cell editor opens, the grid's context menu is attached to it so right-clicking
        /// while editing still shows the menu. For the RBW combo box, the entry comes from the
        /// first selected row, not from the event's cell. The list is rebuilt around the automatic
        /// RBW value that the table derives from the entry's frequency range. The entry's stored
        /// value is then preselected.
        /// </summary>
        private void tableDataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control == null)
                return;

            e.Control.ContextMenuStrip = contextMenuStripTableGrid;

            IServiceTableEntry shownServiceTableEntry = GetSelectedServiceTableEntryFromSender(sender);

            DataGridViewComboBoxEditingControl editingControl = e.Control as DataGridViewComboBoxEditingControl;
            if (editingControl != null && shownServiceTableEntry != null)
            {
                ComboBox.ObjectCollection comboBoxItems = editingControl.Items;

                double autoRbwValue;
                ICombinedSIUnit autoRbwUnit;
                // Derives the automatic RBW value and unit from the entry's low and high
                // frequencies with their units. The combo list is built around this result.
                _shownServiceTable.Services.GetMaxRbwValue(shownServiceTableEntry.ServiceFrequencyLow, shownServiceTableEntry.UnitFrequencyLow, shownServiceTableEntry.ServiceFrequencyHigh, shownServiceTableEntry.UnitFrequencyHigh, out autoRbwValue, out autoRbwUnit);

                AvailableRbwComboboxHelper.FillAvailableRbwComboList(comboBoxItems, autoRbwValue, autoRbwUnit);
                SetSelectedRbwValue(shownServiceTableEntry, editingControl, autoRbwValue, autoRbwUnit);
            }
        }

        /// <summary>
        /// The helper picks the list item matching the entry's stored RBW, using the automatic
        /// value and unit computed for its range. That item becomes the editor's selection.
        /// </summary>
        private static void SetSelectedRbwValue(IServiceTableEntry serviceTableEntry, DataGridViewComboBoxEditingControl cell, double autoRbwValue, ICombinedSIUnit autoRbwUnit)
        {
            AvailableRbwValueEntry selectedValue = AvailableRbwComboboxHelper.GetSelectedRbwValue(serviceTableEntry, autoRbwValue, autoRbwUnit);

            cell.SelectedItem = selectedValue;
        }

        /// <summary>
        /// Returns null when the sender is not a grid, when no row is selected, or when the first
        /// selected row's Tag is not a service entry.
        /// </summary>
        private static IServiceTableEntry GetSelectedServiceTableEntryFromSender(object sender)
        {
            DataGridView gridView = sender as DataGridView;
            if(gridView == null)
            {
                return null;
            }

            if (gridView.SelectedRows.Count <= 0)
                return null;

            DataGridViewRow selectedRow = gridView.SelectedRows[0];
            IServiceTableEntry Item = selectedRow.Tag as IServiceTableEntry;

            return Item;
        }

        #region gridView general

        /// <summary>
        /// Handling DataError at all stops the grid from showing its default error dialog when a
        /// cell value cannot be formatted or parsed.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = false;
        }

        #endregion

        /// <summary>
        /// EndEdit commits any pending cell edit before a dialog opens. The cursor is saved so the
        /// helper can find the row under the pointer.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            TableGridHelper.EndEdit(sender);
            _cursorBeforecontextMenuOpened = Cursor.Position;
            ShowServiceTableCalibrationPointView_Edit();
        }

        /// <summary>
        /// The helper returns a row index, or a negative value when no row applies. With a row, the
        /// edit dialog opens for that row's tagged entry; otherwise the add dialog opens with no
        /// entry. Both dialogs are modal.
        /// </summary>
        private void ShowServiceTableCalibrationPointView_Edit()
        {
            int selectedIndex = TableGridHelper.PerformActionBeforeShowModifyForm(_cursorBeforecontextMenuOpened, tableGrid.dataGridView1);

            if (selectedIndex >= 0)
            {
                ServiceTableEditView ServiceEditPointViewForm = new ServiceTableEditView((tableGrid.dataGridView1.Rows[selectedIndex].Tag as IServiceTableEntry), _shownServiceTable);
                ServiceEditPointViewForm.ShowDialog();
            }
            else
            {
                ServiceTableAddView ServiceNewPointViewForm = new ServiceTableAddView(null, _shownServiceTable);
                ServiceNewPointViewForm.ShowDialog();
            }
        }

        /// <summary>
        /// The add dialog always starts with no entry and works on the shown table.
        /// </summary>
        private void ShowServiceTableCalibrationPointView_Add()
        {
            ServiceTableAddView ServiceNewPointViewForm = new ServiceTableAddView(null, _shownServiceTable);
            ServiceNewPointViewForm.ShowDialog();
        }

        /// <summary>
        /// Only the header's Value column is validated. The short name goes through the presenter's
        /// check alone. A long-name change may also ask the user to confirm. If that answer is not
        /// OK, the edit is cancelled and reverted even when the name itself was valid. If the
        /// presenter rejects the name, the edit is cancelled, the message is shown when there is
        /// one, and the old value is restored. Rows other than the two name rows keep cellOK true
        /// and the result OK, so they pass.
        /// </summary>
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex != ColumnIndexValue)
            {
                return;
            }

            string errorMessage = String.Empty;
            bool cellOK = true;
            DialogResult OkCancelButtonResult = DialogResult.OK;

            switch (e.RowIndex)
            {
                case RowIndexShortName:
                    cellOK = _presenter.ChangeShortName(e.FormattedValue as string, out errorMessage);
                    break;

                case RowIndexLongName:
                    cellOK = _presenter.ChangeLongName(e.FormattedValue as string, out errorMessage, out OkCancelButtonResult);
                    break;
            }

            if (OkCancelButtonResult != DialogResult.OK)
            {
                // Setting e.Cancel keeps the cell in edit mode, and CancelEdit puts the previous
                // value back into it.
                e.Cancel = true;
                headerGrid.dataGridView1.CancelEdit();
            }

            if (cellOK)
                return;

            e.Cancel = true;

            if (!String.IsNullOrEmpty(errorMessage))
            {
                MessageBoxView messageBox = new MessageBoxView(errorMessage, LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                messageBox.ShowDialog();
            }

            headerGrid.dataGridView1.CancelEdit();
        }

        /// <summary>
        /// A click on a frequency header toggles that column's sort and clears the other column's
        /// sort. The presenter is then asked to refresh, which reaches FillData and
        /// GetSortedServices with the new state. Clicks on the name and RBW headers fall through
        /// the switch.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            switch (e.ColumnIndex)
            {
                case ColumnIndexLowerFrequency:
                    _sortingMethodFreqLower = TableGridHelper.ToggleSortMethod(_sortingMethodFreqLower);
                    _sortingMethodFreqUpper = compMethod.NoneSort;
                    _presenter.RefreshDataFilling();
                    break;

                case ColumnIndexUpperFrequency:
                    _sortingMethodFreqUpper = TableGridHelper.ToggleSortMethod(_sortingMethodFreqUpper);
                    _sortingMethodFreqLower = compMethod.NoneSort;
                    _presenter.RefreshDataFilling();
                    break;
            }
        }

        private void addNewItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowServiceTableCalibrationPointView_Add();
        }

        private void editItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowServiceTableCalibrationPointView_Edit();
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveExistingEntyPoint();
        }

        /// <summary>
        /// The row to select afterwards is the index of the last entry in SelectedRows minus one,
        /// clamped to 0. For example, index 5 gives 4 and index 0 gives 0. After DeleteEntryPoint,
        /// all rows are deselected and that row is selected if any rows remain. This also happens
        /// when the user cancels the confirmation.
        /// </summary>
        private void RemoveExistingEntyPoint()
        {
            if (tableGrid.dataGridView1.SelectedRows.Count <= 0)
                return;

            int nextSelectedAfterDeleteRow = tableGrid.dataGridView1.SelectedRows[tableGrid.dataGridView1.SelectedRows.Count - 1].Index - 1;
            nextSelectedAfterDeleteRow = nextSelectedAfterDeleteRow == -1 ? 0 : nextSelectedAfterDeleteRow;

            DeleteEntryPoint();

            foreach (DataGridViewRow row in tableGrid.dataGridView1.Rows)
                row.Selected = false;

            if (tableGrid.dataGridView1.Rows.Count > 0 && nextSelectedAfterDeleteRow >= 0)
                tableGrid.dataGridView1.Rows[nextSelectedAfterDeleteRow].Selected = true;
        }

        /// <summary>
        /// Menu items are enabled by selection count. With none selected, only Add is enabled. With
        /// one, Add, Edit and Remove are enabled. With several, Edit is disabled because it works
        /// on a single row. Add Range is never touched here and keeps the enabled state it had.
        /// </summary>
        private void contextMenuStripTableGrid_Opening(object sender, CancelEventArgs e)
        {
            _cursorBeforecontextMenuOpened = Cursor.Position;
            switch (tableGrid.dataGridView1.SelectedRows.Count)
            {
                case 0:
                    addNewItemToolStripMenuItem.Enabled = true;
                    editItemToolStripMenuItem.Enabled = false;
                    removeToolStripMenuItem.Enabled = false;
                    break;

                case 1:
                    addNewItemToolStripMenuItem.Enabled = true;
                    editItemToolStripMenuItem.Enabled = true;
                    removeToolStripMenuItem.Enabled = true;
                    break;

                default:
                    addNewItemToolStripMenuItem.Enabled = true;
                    editItemToolStripMenuItem.Enabled = false;
                    removeToolStripMenuItem.Enabled = true;
                    break;
            }
        }

        #region ItemTableGridEvents

        /// <summary>
        /// Caches the entered cell's text so a failed frequency parse can restore it. A cell whose
        /// value is null leaves the previous cache in place.
        /// </summary>
        private void tableDataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (tableGrid.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                _rememberContent = tableGrid.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
        }

        /// <summary>
        /// Row index -1 is the column header row and is ignored. Each table column routes its new
        /// value to the matching presenter call, and rejected changes show the presenter's error
        /// message.
        /// </summary>
        private void tableDataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if(e.RowIndex < 0)
                return;

            if (e.ColumnIndex == ColumnIndexLowerFrequency)
            {
                CustomCombinedSIUnitCell cell = tableGrid.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as CustomCombinedSIUnitCell;
                if (cell == null)
                {
                    return;
                }

                PerformChangeFrequencyLowForEntry(cell, tableGrid.dataGridView1.Rows[e.RowIndex]);
            }
            else if (e.ColumnIndex == ColumnIndexUpperFrequency)
            {
                CustomCombinedSIUnitCell cell = tableGrid.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as CustomCombinedSIUnitCell;
                if (cell == null)
                {
                    return;
                }

                PerformChangeFrequencyHighForEntry(cell, tableGrid.dataGridView1.Rows[e.RowIndex]);
            }
            else if (e.ColumnIndex == ColumnIndexRBW)
            {
                DataGridViewComboBoxCell cell = tableGrid.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
                if (cell == null)
                {
                    return;
                }

                double rbwValue;
                ICombinedSIUnit rbwUnit;
                bool manualChanged;
                // Parses the edited combo text into a value, a unit and a flag for a manual
                // change. If the text does not parse, nothing is changed.
                if (AvailableRbwValueEntry.GetValueAndUnitFromString(cell.EditedFormattedValue as string, out rbwValue, out rbwUnit, out manualChanged))
                {
                    IServiceTableEntry Item = tableGrid.dataGridView1.Rows[e.RowIndex].Tag as IServiceTableEntry;
                    if (Item == null)
                    {
                        return;
                    }

                    String errorMessage;
                    if (!_presenter.PerformChangeRbwValueForEntry(Item, _shownServiceTable, rbwValue, rbwUnit, manualChanged, out errorMessage))
                    {
                        MessageBoxView messageBox = new MessageBoxView(errorMessage, LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        messageBox.ShowDialog();
                    }

                    // Writes the cell's current value into the first item slot so the value is
                    // present in the cell's item list. A combo box cell needs this to display the
                    // value without a data error.
                    cell.Items[0] = cell.Value;
                }
            }
            else if (e.ColumnIndex == ColumnIndexName)
            {
                IServiceTableEntry Item = tableGrid.dataGridView1.Rows[e.RowIndex].Tag as IServiceTableEntry;
                if (Item == null)
                {
                    return;
                }

                String errorMessage;
                DataGridViewCell editedCell = tableGrid.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];

                // The presenter validates and applies the new name. On rejection, only the message
                // is shown here.
                if (!_presenter.ChangeServiceNameForEntry(Item, _shownServiceTable, editedCell.EditedFormattedValue as string, out errorMessage))
                {
                    MessageBoxView messageBox = new MessageBoxView(errorMessage, LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    messageBox.ShowDialog();
                }
            }
        }

        /// <summary>
        /// When the edited text cannot be parsed or the row has no entry, the cell is reset to the
        /// cached text. Otherwise only the low end changes, and the entry's stored high frequency
        /// and unit are passed unchanged. An error message is shown only when the presenter
        /// supplies non-empty text.
        /// </summary>
        private void PerformChangeFrequencyLowForEntry(CustomCombinedSIUnitCell cell, DataGridViewRow row)
        {
            String errorMessage = String.Empty;
            IServiceTableEntry Item;
            ICombinedSIUnit unit;
            CombinedSIUnitValueAndUnitPair valueAndUnit = GetValueAndUnitPair(cell, row, out Item, out unit);
            if (valueAndUnit == null)
            {
                cell.Value = _rememberContent;
                return;
            }

            if (!_presenter.ChangeServicePointFrequencyRange(Item, _shownServiceTable, valueAndUnit.UnitValue, unit, Item.ServiceFrequencyHigh, Item.UnitFrequencyHigh, out errorMessage))
            {
                if (errorMessage != String.Empty)
                {
                    MessageBoxView messageBox = new MessageBoxView(errorMessage, LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    messageBox.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Mirror of the low-frequency path. The stored low frequency and unit are kept, and the
        /// parsed value replaces the high end.
        /// </summary>
        private void PerformChangeFrequencyHighForEntry(CustomCombinedSIUnitCell cell, DataGridViewRow row)
        {
            String errorMessage = String.Empty;
            IServiceTableEntry Item;
            ICombinedSIUnit unit;
            CombinedSIUnitValueAndUnitPair valueAndUnit = GetValueAndUnitPair(cell, row, out Item, out unit);
            if (valueAndUnit == null)
            {
                cell.Value = _rememberContent;
                return;
            }

            if (!_presenter.ChangeServicePointFrequencyRange(Item, _shownServiceTable, Item.ServiceFrequencyLow, Item.UnitFrequencyLow, valueAndUnit.UnitValue, unit, out errorMessage))
            {
                if (errorMessage != String.Empty)
                {
                    MessageBoxView messageBox = new MessageBoxView(errorMessage, LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    messageBox.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Returns null, with the out values left null, when the edited text cannot be parsed or
        /// the row's Tag is not an entry. When the text carries no unit, the unit chosen for
        /// displaying the entry's lower frequency is used. This applies to the upper column as
        /// well. For example, typing 100 into the upper column takes the lower frequency's display
        /// unit.
        /// </summary>
        private CombinedSIUnitValueAndUnitPair GetValueAndUnitPair(CustomCombinedSIUnitCell cell, DataGridViewRow row, out IServiceTableEntry entry, out ICombinedSIUnit unit)
        {
            unit = null;
            entry = null;
            CombinedSIUnitValueAndUnitPair valueAndUnit = cell.ExtractCellValueWithUnit(cell.EditedFormattedValue as string);
            if (valueAndUnit == null)
            {
                return null;
            }

            entry = row.Tag as IServiceTableEntry;
            if (entry == null)
            {
                return null;
            }

            unit = valueAndUnit.Unit;
            if (valueAndUnit.Unit == null)
            {
                unit = ShownEntryHelper.Instance.ShownFreqUnit(entry.ServiceFrequencyLow, entry.UnitFrequencyLow);
            }

            return valueAndUnit;
        }
        #endregion

        /// <summary>
        /// The header rows and table columns must exist before the minimum size is measured from
        /// the grids.
        /// </summary>
        private void InitView()
        {
            InitHeader();
            InitTable();
            InitErrorText();

            _minViewSize = TableGridMinimumSizeHelper.GetMinimumViewSize(headerGrid.GetNeededSize(), tableGrid.GetNeededSize(4), _lblStorageName.Height);
        }

        private void InitErrorText()
        {
            errorText.AutoSize = false;
            errorText.Dock = DockStyle.Fill;

            errorText.TextAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// In virtual mode, displayed values are not stored in the cells; they are requested
        /// through CellValueNeeded. The order of the column additions defines the ColumnIndex
        /// constants. The name column keeps a fixed width, the frequency columns size to their
        /// headers, and the remaining width is filled.
        /// </summary>
        private void InitTable()
        {
            tableGrid.dataGridView1.VirtualMode = true;

            UnitTextBoxColumn<CustomCombinedSIUnitCell> columnLowerFreq = new UnitTextBoxColumn<CustomCombinedSIUnitCell>();
            columnLowerFreq.Name = "Lower Frequency";
            columnLowerFreq.HeaderText = "Lower Frequency";

            tableGrid.dataGridView1.Columns.Add(columnLowerFreq);

            UnitTextBoxColumn<CustomCombinedSIUnitCell> columnUpperFreq = new UnitTextBoxColumn<CustomCombinedSIUnitCell>();
            columnUpperFreq.Name = "Upper Frequency";
            columnUpperFreq.HeaderText = "Upper Frequency";

            tableGrid.dataGridView1.Columns.Add(columnUpperFreq);

            tableGrid.dataGridView1.Columns.Add("Name", "Name");

            AddRbwColumn();

            tableGrid.dataGridView1.Columns[ColumnIndexName].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            tableGrid.dataGridView1.Columns[ColumnIndexLowerFrequency].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            tableGrid.dataGridView1.Columns[ColumnIndexUpperFrequency].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;

            tableGrid.dataGridView1.Columns[ColumnIndexName].SortMode = DataGridViewColumnSortMode.NotSortable;

            tableGrid.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            TableGridHelper.ShowTableAsActive(tableGrid.dataGridView1, true);
        }

        private void AddRbwColumn()
        {
            AvailableRbwComboboxColumn columnRbw = new AvailableRbwComboboxColumn();
            columnRbw.Name = "RBW";
            columnRbw.HeaderText = "rbw";

            tableGrid.dataGridView1.Columns.Add(columnRbw);

            tableGrid.dataGridView1.Columns[ColumnIndexRBW].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            tableGrid.dataGridView1.Columns[ColumnIndexRBW].SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// Adds the two header rows that the name rows and label cells are indexed into.
        /// </summary>
        private void InitHeader()
        {
            headerGrid.dataGridView1.Rows.Add(NumberHeaderRows);
            TableGridHelper.ShowTableAsActive(headerGrid.dataGridView1, false);
        }

        /// <summary>
        /// Sets every visible text from the language table. The minimum size is then recomputed,
        /// because translated texts change the grids' needed size.
        /// </summary>
        public void LocalizeView()
        {
            this.Text = LanguagePicker.Instance.GetValueForID("ID_ServiceText");

            LocalizeHeader();
            LocalizeTable();
            LocalizeTableGridContexMenu();
            LocalizeErrorText();
            LocalizeStorageInformation();

            _minViewSize = TableGridMinimumSizeHelper.GetMinimumViewSize(headerGrid.GetNeededSize(), tableGrid.GetNeededSize(4), _lblStorageName.Height);
        }

        /// <summary>
        /// Before a presenter is injected, the storage label is just cleared.
        /// </summary>
        private void LocalizeStorageInformation()
        {
            if (_presenter != null)
            {
                _presenter.LocalizeStorageInformation();
            }
            else
            {
                SetStorageInformation(String.Empty);
            }
        }

        private void LocalizeTableGridContexMenu()
        {
            addNewItemToolStripMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_ContextAddNewItem");
            editItemToolStripMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_ContextEditItem");
            removeToolStripMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_ContextRemoveItem");
            addRangeToolStripMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_ContextAddServices");
        }

        private void LocalizeErrorText()
        {
            errorText.Text = LanguagePicker.Instance.GetValueForID("ID_NoSingleItem");
        }

        /// <summary>
        /// After the column titles change, the header height is resized so longer translations fit.
        /// </summary>
        private void LocalizeTable()
        {
            tableGrid.Title = LanguagePicker.Instance.GetValueForID("ID_ServiceTableTitle");

            tableGrid.dataGridView1.Columns[ColumnIndexUpperFrequency].HeaderText = LanguagePicker.Instance.GetValueForID("ID_ServiceTableHeaderUpperFrequency");
            tableGrid.dataGridView1.Columns[ColumnIndexLowerFrequency].HeaderText = LanguagePicker.Instance.GetValueForID("ID_ServiceTableHeaderLowerFrequency");
            tableGrid.dataGridView1.Columns[ColumnIndexName].HeaderText = LanguagePicker.Instance.GetValueForID("ID_ServiceTableHeaderName");
            tableGrid.dataGridView1.Columns[ColumnIndexRBW].HeaderText = LanguagePicker.Instance.GetValueForID("ID_ServiceTableHeaderRBW");

            TableGridHelper.SetHeaderHeigthToAutoSize(tableGrid.dataGridView1);
        }

        private void LocalizeHeader()
        {
            headerGrid.Title = LanguagePicker.Instance.GetValueForID("ID_ServiceHeaderTitel");
            headerGrid.dataGridView1.Rows[RowIndexShortName].Cells[ColumnIndexID].Value =
                LanguagePicker.Instance.GetValueForID("ID_ServiceHeaderShortName");
            headerGrid.dataGridView1.Rows[RowIndexLongName].Cells[ColumnIndexID].Value =
                LanguagePicker.Instance.GetValueForID("ID_ServiceHeaderLongName");
        }

        #region protectedImplementedFunctions

        /// <summary>
        /// The presenter is told the view is ready before the base class raises Load.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            _presenter.OnViewReady();
            base.OnLoad(e);
        }

        public WorkItem ViewWorkItem
        {
            get
            {
                return _presenter.WorkItem;
            }
        }

        #endregion

        /// <summary>
        /// The sort resets only when a different table object is passed, so repeated refreshes of
        /// the same table keep the user's sort. Handlers are detached while the grids are written,
        /// and the minimum size is recomputed from the filled grids. A wait form stays open for the
        /// duration.
        /// </summary>
        private void FillData(IServiceTable serviceTable)
        {
            WaitFormHelper waitFormHelper = new WaitFormHelper(this.ParentForm);

            if (_shownServiceTable != serviceTable)
            {
                _sortingMethodFreqLower = compMethod.SortAscending;
                _sortingMethodFreqUpper = compMethod.NoneSort;
            }

            _shownServiceTable = serviceTable;

            DeRegisterEvents();

            FillHeaderData(serviceTable);
            FillTableData(serviceTable);

            TableGridHelper.GetTableGridMinimumSizeForSingleTableGrid(tableGrid);
            _minViewSize = TableGridMinimumSizeHelper.GetMinimumViewSize(headerGrid.GetNeededSize(), tableGrid.GetNeededSize(4), _lblStorageName.Height);

            RegisterEvents();

            waitFormHelper.WaitFormClose();
        }

        /// <summary>
        /// Limits typing in the two name cells to the lengths the table allows.
        /// </summary>
        private void SetMaxInputForCells()
        {
            if (_shownServiceTable == null)
                return;

            headerGrid.SetMaxInputLength(RowIndexLongName, ColumnIndexValue, _shownServiceTable.MaxCharsForLongName);
            headerGrid.SetMaxInputLength(RowIndexShortName, ColumnIndexValue, _shownServiceTable.MaxCharsForShortname);
        }

        /// <summary>
        /// Any pending edit is dropped and closed before the rows change. The sorted list is
        /// rebuilt, the row count is set to the number of services, and row i is tagged with
        /// sortedServices[i]. Handlers that read Row.Tag and CellValueNeeded, which reads the list,
        /// therefore always see the same entry for a row.
        /// </summary>
        private void FillTableData(IServiceTable serviceTable)
        {
            if (serviceTable == null)
                return;

            tableGrid.dataGridView1.CancelEdit();
            tableGrid.dataGridView1.EndEdit();

            int rowCount = 0;

            GetSortedServices(serviceTable, sortedServices);

            CorrectTableViewEntries(serviceTable);

            foreach (var entry in sortedServices)
            {
                tableGrid.dataGridView1.Rows[rowCount].Tag = entry;
                rowCount++;
            }
        }

        /// <summary>
        /// The list is copied from the table and then sorted. A lower-frequency sort takes
        /// precedence. Only when it is NoneSort does the upper-frequency state decide, and when
        /// both are NoneSort the list falls back to ascending lower frequency. For example, lower
        /// NoneSort with upper descending uses the upper descending comparer.
        /// </summary>
        private void GetSortedServices(IServiceTable serviceTable, List<IServiceTableEntry> services)
        {
            services.Clear();

            foreach (var item in serviceTable.Services)
            {
                services.Add(item);
            }

            switch (_sortingMethodFreqLower)
            {
                case compMethod.SortAscending:
                    services.Sort(FrequencyPointComparer<IServiceTableEntry>.CompareIServiceTableFrequencyPointsLower);
                    break;
                case compMethod.SortDescending:
                    services.Sort(FrequencyPointComparer<IServiceTableEntry>.CompareIServiceTableFrequencyPointsLowerDescending);
                    break;
                case compMethod.NoneSort:
                    switch (_sortingMethodFreqUpper)
                    {
                        case compMethod.SortAscending:
                            services.Sort(FrequencyPointComparer<IServiceTableEntry>.CompareIServiceTableFrequencyPointsUpper);
                            break;
                        case compMethod.SortDescending:
                            services.Sort(FrequencyPointComparer<IServiceTableEntry>.CompareIServiceTableFrequencyPointsUpperDescending);
                            break;
                        case compMethod.NoneSort:
                            services.Sort(FrequencyPointComparer<IServiceTableEntry>.CompareIServiceTableFrequencyPointsLower);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets the virtual grid's row count to the number of services.
        /// </summary>
        private void CorrectTableViewEntries(IServiceTable serviceTable)
        {
            int servicesCount = serviceTable.Services.Count;
            TableGridHelper.CorrectTableViewEntriesForVirtualMode(servicesCount, tableGrid.dataGridView1);
        }

        /// <summary>
        /// Drops any pending header edit, applies the length limits, writes both names, and pins
        /// the header grid's minimum size to its needed size.
        /// </summary>
        private void FillHeaderData(IServiceTable serviceTable)
        {
            if (serviceTable == null)
                return;

            headerGrid.dataGridView1.CancelEdit();
            headerGrid.dataGridView1.EndEdit();

            SetMaxInputForCells();

            headerGrid.dataGridView1.Rows[RowIndexShortName].Cells[ColumnIndexValue].Value = serviceTable.ShortName;
            headerGrid.dataGridView1.Rows[RowIndexLongName].Cells[ColumnIndexValue].Value = serviceTable.LongName;

            var headerSize = headerGrid.GetNeededSize();
            headerGrid.MinimumSize = headerSize;
        }

        #region IServiceView Members

        /// <summary>
        /// The main panel is shown only for a non-null table with valid data; otherwise the error
        /// text is shown. A non-null invalid table replaces the error text with the configuration
        /// error. A null table keeps the text set in LocalizeErrorText. In both failure cases the
        /// handlers are detached and nothing is filled, so the hidden grids keep their previous
        /// content.
        /// </summary>
        public void ShowItem(IServiceTable serviceTable)
        {
            _mainLayoutPanel.Visible = serviceTable != null && serviceTable.IsDataValid;

            if (serviceTable != null && serviceTable.IsDataValid)
            {
                errorText.Visible = false;
            }
            else
            {
                errorText.Visible = true;
            }

            if (serviceTable != null && !serviceTable.IsDataValid)
            {
                errorText.Text = LanguagePicker.Instance.GetValueForID("ID_ConfigurationItemError");
            }

            if (serviceTable == null || !serviceTable.IsDataValid)
            {
                DeRegisterEvents();
                return;
            }


            FillData(serviceTable);
        }

        #endregion

        /// <summary>
        /// Builds two clipboard tables: the header grid as shown, and the entry grid with values
        /// and units split into separate columns.
        /// </summary>
        public CopyToClipboardData GetClipboardData()
        {
            CopyToClipboardData clipboardData = new CopyToClipboardData();

            CopyToClipboardDataTable headerData = CopyToClipboardTableCreator.CreateTable(headerGrid.Title, headerGrid.dataGridView1, false);

            clipboardData.Tables.Add(headerData);

            CopyToClipboardDataTable tableData = CopyToClipboardTableCreator.CreateTable(tableGrid.Title, GetItemTableGridViewForClipboard(), true);

            clipboardData.Tables.Add(tableData);

            return clipboardData;
        }

        /// <summary>
        /// Builds a separate seven-column grid in which each "value unit" text is split at spaces
        /// into a value column and a unit column. A unit column's header is the localized prefix
        /// plus "[", the source header and "]". For example, "1.5 GHz" becomes "1.5" and "GHz".
        /// Reading the source cells in virtual mode raises CellValueNeeded. If any cell cannot be
        /// split this way, the exception is caught and the original grid is returned.
        /// </summary>
        private DataGridView GetItemTableGridViewForClipboard()
        {
            ItemTableGridView newGrid = new ItemTableGridView();
            const int lowerFrequencyValuePosition = 0;
            const int lowerFrequencyUnitPosition = 1;
            const int upperFrequencyValuePosition = 2;
            const int upperFrequencyUnitPosition = 3;
            const int nameValuePosition = 4;
            const int rbwValuePosition = 5;
            const int rbwUnitPosition = 6;

            const int clipboardValuePosition = 0;
            const int clipboardUnitPosition = 1;

            DataGridView sourceGrid = tableGrid.dataGridView1;

            try
            {
                var unitValueUnitString = LanguagePicker.Instance.GetValueForID("ID_UnitValueUnit") + "[";
                newGrid.dataGridView1.Columns.Add(string.Empty, sourceGrid.Columns[ColumnIndexLowerFrequency].HeaderText);
                newGrid.dataGridView1.Columns.Add(string.Empty, unitValueUnitString + sourceGrid.Columns[ColumnIndexLowerFrequency].HeaderText + "]");
                newGrid.dataGridView1.Columns.Add(string.Empty, sourceGrid.Columns[ColumnIndexUpperFrequency].HeaderText);
                newGrid.dataGridView1.Columns.Add(string.Empty, unitValueUnitString + sourceGrid.Columns[ColumnIndexUpperFrequency].HeaderText + "]");
                newGrid.dataGridView1.Columns.Add(string.Empty, sourceGrid.Columns[ColumnIndexName].HeaderText);
                newGrid.dataGridView1.Columns.Add(string.Empty, sourceGrid.Columns[ColumnIndexRBW].HeaderText);
                newGrid.dataGridView1.Columns.Add(string.Empty, unitValueUnitString + sourceGrid.Columns[ColumnIndexRBW].HeaderText + "]");

                newGrid.dataGridView1.Rows.Add(sourceGrid.Rows.Count);

                for (int rowCounter = 0; rowCounter < sourceGrid.Rows.Count; rowCounter++)
                {
                    string cellValue = sourceGrid[ColumnIndexLowerFrequency, rowCounter].Value.ToString();
                    string[] splitted = cellValue.Split(' ');
                    newGrid.dataGridView1.Rows[rowCounter].Cells[lowerFrequencyValuePosition].Value = splitted[clipboardValuePosition];
                    newGrid.dataGridView1.Rows[rowCounter].Cells[lowerFrequencyUnitPosition].Value = splitted[clipboardUnitPosition];

                    cellValue = sourceGrid[ColumnIndexUpperFrequency, rowCounter].Value.ToString();
                    splitted = cellValue.Split(' ');
                    newGrid.dataGridView1.Rows[rowCounter].Cells[upperFrequencyValuePosition].Value = splitted[clipboardValuePosition];
                    newGrid.dataGridView1.Rows[rowCounter].Cells[upperFrequencyUnitPosition].Value = splitted[clipboardUnitPosition];

                    newGrid.dataGridView1.Rows[rowCounter].Cells[nameValuePosition].Value =
                        sourceGrid.Rows[rowCounter].Cells[ColumnIndexName].Value;

                    cellValue = sourceGrid[ColumnIndexRBW, rowCounter].Value.ToString();
                    splitted = cellValue.Split(' ');
                    newGrid.dataGridView1.Rows[rowCounter].Cells[rbwValuePosition].Value = splitted[clipboardValuePosition];
                    newGrid.dataGridView1.Rows[rowCounter].Cells[rbwUnitPosition].Value = splitted[clipboardUnitPosition];
                }

            }
            catch (Exception)
            {
                return sourceGrid;
            }

            return newGrid.dataGridView1;
        }

        #region IRegisterToolbarEvents Members

        /// <summary>
        /// Toolbar wiring goes through the lazily created helper.
        /// </summary>
        public void RegisterToolbarEvents()
        {
            Helper.Register();
        }

        public void DeRegisterToolbarEvents()
        {
            Helper.DeRegister();
        }

        #endregion


        #region IServiceView-Members

        public void SetStorageInformation(string storageName)
        {
            _lblStorageName.Text = storageName;
        }

        /// <summary>
        /// Toolbar entry point for adding. An exception from the dialog is logged and not passed
        /// on.
        /// </summary>
        public void AddNewEntryPoint()
        {
            try
            {
                ShowServiceTableCalibrationPointView_Add();
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
            }
        }

        /// <summary>
        /// Edits the entry of the first selected row. Nothing happens without a selection.
        /// </summary>
        public void EditEntryPoint()
        {
            if (tableGrid.dataGridView1.SelectedRows.Count <= 0)
                return;

            ServiceTableEditView ServiceEditPointViewForm = new ServiceTableEditView((tableGrid.dataGridView1.SelectedRows[0].Tag as IServiceTableEntry), _shownServiceTable);
            ServiceEditPointViewForm.ShowDialog();
        }

        /// <summary>
        /// The entries are collected from the selected rows' tags before anything is removed. The
        /// removal loop therefore does not depend on the grid's selection. The confirmation text
        /// differs for one item and several; for three rows it starts with "3 ". Cancelling aborts
        /// the deletion. Otherwise each entry is removed through the presenter while a progress
        /// form advances one step per entry.
        /// </summary>
        public void DeleteEntryPoint()
        {
            if (tableGrid.dataGridView1.SelectedRows.Count <= 0)
                return;

            List<IServiceTableEntry> servicesToDelete = new List<IServiceTableEntry>();

            foreach (DataGridViewRow row in tableGrid.dataGridView1.SelectedRows)
                servicesToDelete.Add((row.Tag as IServiceTableEntry));

            string confirmationMessage = string.Empty;
            if (servicesToDelete.Count > 1)
            {
                confirmationMessage = servicesToDelete.Count + " " + LanguagePicker.Instance.GetValueForID("ID_ItemsRemoveMessage") + " " + LanguagePicker.Instance.GetValueForID("ID_RemoveItemsConfirmationMessage");
            }
            else
            {
                confirmationMessage = LanguagePicker.Instance.GetValueForID("ID_ItemRemoveMessage") + " " + LanguagePicker.Instance.GetValueForID("ID_RemoveItemConfirmationMessage");
            }

            MessageBoxView messageBox = new MessageBoxView(confirmationMessage, LanguagePicker.Instance.GetValueForID("ID_RemoveItemsTitle"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

            if (messageBox.ShowDialog() == DialogResult.Cancel)
                return;

            Cursor.Current = Cursors.WaitCursor;

            DeleteItemsAnimationViewForm RemoveWaitForm = new DeleteItemsAnimationViewForm(servicesToDelete.Count);
            RemoveWaitForm.Show();

            foreach (IServiceTableEntry item in servicesToDelete)
            {
                _presenter.RemoveServiceTableEntry(item);
                RemoveWaitForm.PerformStep();
            }

            RemoveWaitForm.Close();

            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// The Delete key removes the selected rows, with the same confirmation as the menu.
        /// </summary>
        private void dataGridView1_KeyDown_Service(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteEntryPoint();
            }
        }

        #endregion

        /// <summary>
        /// The helper is notified of visibility changes only while the presenter is active. When a
        /// visibility change arrives before that, Helper is not created here.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (!_presenter.IsActive)
            {
                return;
            }

            Helper.VisibleChanged();
        }

        #region IScrollbarMinSizeInfo Members

        /// <summary>
        /// The width comes from the single-grid minimum size and the height from the table's needed
        /// size. Both are combined with the header and the storage label.
        /// </summary>
        public Size GetMinScrollSize()
        {
            Size neededSize = TableGridHelper.GetTableGridMinimumSizeForSingleTableGrid(tableGrid);
            neededSize.Height = tableGrid.GetNeededSize(4).Height;
            return TableGridMinimumSizeHelper.GetMinimumViewSize(headerGrid.GetNeededSize(), neededSize, _lblStorageName.Height);
        }

        #endregion

        public void EndEditMode()
        {
            TableGridHelper.EndEditModeForTables(headerGrid, tableGrid);
        }

        private void addRangeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowAddRangeDialog();
        }

        /// <summary>
        /// Opens the modal dialog that adds a range of services to the shown table.
        /// </summary>
        private void ShowAddRangeDialog()
        {
            ServiceAddRangeDialogView serviceAddRangeDialogView = new ServiceAddRangeDialogView(_shownServiceTable);
            serviceAddRangeDialogView.ShowDialog();
        }

        /// <summary>
        /// Virtual-mode value supply: row index i maps to sortedServices[i]. Frequencies are
        /// rendered as value, one space, unit. The clipboard export splits on that space. When no
        /// available RBW entry matches the stored value and unit, e.Value stays unset and the cell
        /// shows nothing.
        /// </summary>
        private void TabledataCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            IServiceTableEntry entry = sortedServices[e.RowIndex];

            if (e.ColumnIndex == ColumnIndexUpperFrequency)
            {
                e.Value = ShownEntryHelper.Instance.ShownFreqValue(entry.ServiceFrequencyHigh, entry.UnitFrequencyHigh) + " " + ShownEntryHelper.Instance.ShownFreqUnit(entry.ServiceFrequencyHigh, entry.UnitFrequencyHigh);
                return;
            }
            else if (e.ColumnIndex == ColumnIndexLowerFrequency)
            {
                e.Value = ShownEntryHelper.Instance.ShownFreqValue(entry.ServiceFrequencyLow, entry.UnitFrequencyLow) + " " + ShownEntryHelper.Instance.ShownFreqUnit(entry.ServiceFrequencyLow, entry.UnitFrequencyLow);
                return;
            }
            else if (e.ColumnIndex == ColumnIndexName)
            {
                e.Value = entry.ServiceName;
                return;
            }
            else if (e.ColumnIndex == ColumnIndexRBW)
            {
                AvailableRbwValueEntry availableRbwValueEntry = AvailableRbwValueList.GetEntry(entry.ServiceRBW, entry.UnitRBW);
                if (availableRbwValueEntry != null)
                {
                    e.Value = availableRbwValueEntry;
                }
            }
        }

        #region IProvideCopyToClipboardData Members

        public bool IsClipboardDataAvailable
        {
            get
            {
                return ProvideCopyToClipboardDataHelper.ClipboardDataAvailable(headerGrid.dataGridView1, tableGrid.dataGridView1);
            }
        }

        #endregion


        /// <summary>
        /// Attached to both grids. Key character 3 copies this view's data to the clipboard, and
        /// any other character is ignored.
        /// </summary>
        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            int charInInt = e.KeyChar;

            switch (charInInt)
            {
                case 3: CopyToClipboardManager.CopyDataToClipboard(this); break;
            }
        }

        /// <summary>
        /// The object builder creates a new presenter and injects it through this setter, which
        /// also points the presenter back to this view. OnLoad, OnVisibleChanged, ViewWorkItem and
        /// Helper all depend on this having happened.
        /// </summary>
        [CreateNew]
		public ServiceViewPresenter Presenter
		{
            set 
			{ 
				_presenter = value;
				_presenter.View = this;
            }
		}

        /// <summary>
        /// On disposing, the view is first removed from its work item's items, then the presenter
        /// is disposed, then the designer components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_presenter != null && _presenter.WorkItem != null)
                {
                    _presenter.WorkItem.Items.Remove(this);
                }

                if (_presenter != null)
                {
                    _presenter.Dispose();
                }

                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a five-row, three-column table with 20-pixel margin columns places the
        /// header grid in row 1, the storage label spanning two columns in row 2 and the entry grid
        /// in row 3. The main panel and the error label both sit directly on the view, and ShowItem
        /// decides which of them is visible.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            contextMenuStripTableGrid = new ContextMenuStrip(components);
            addNewItemToolStripMenuItem = new ToolStripMenuItem();
            editItemToolStripMenuItem = new ToolStripMenuItem();
            removeToolStripMenuItem = new ToolStripMenuItem();
            addRangeToolStripMenuItem = new ToolStripMenuItem();
            errorText = new Label();
            tableLayoutPanel1 = new TableLayoutPanel();
            _lblStorageName = new DevComponents.DotNetBar.LabelX();
            headerGrid = new ItemHeaderGridView();
            tableGrid = new ItemTableGridView();
            _mainLayoutPanel = new DevComponents.DotNetBar.PanelEx();
            contextMenuStripTableGrid.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            _mainLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // contextMenuStripTableGrid
            // 
            contextMenuStripTableGrid.Items.AddRange(new ToolStripItem[] {
                addNewItemToolStripMenuItem,
                editItemToolStripMenuItem,
                removeToolStripMenuItem,
                addRangeToolStripMenuItem});
            contextMenuStripTableGrid.Name = "contextMenuStripTableGrid";
            contextMenuStripTableGrid.Size = new Size(148, 92);
            contextMenuStripTableGrid.Opening += contextMenuStripTableGrid_Opening;
            // 
            // addNewItemToolStripMenuItem
            // 
            addNewItemToolStripMenuItem.Image = Resources.add_category;
            addNewItemToolStripMenuItem.Name = "addNewItemToolStripMenuItem";
            addNewItemToolStripMenuItem.Size = new Size(147, 22);
            addNewItemToolStripMenuItem.Text = "AddNewItem";
            addNewItemToolStripMenuItem.Click += addNewItemToolStripMenuItem_Click;
            // 
            // editItemToolStripMenuItem
            // 
            editItemToolStripMenuItem.Image = Resources.edit_entrance_in_conf_lib;
            editItemToolStripMenuItem.Name = "editItemToolStripMenuItem";
            editItemToolStripMenuItem.Size = new Size(147, 22);
            editItemToolStripMenuItem.Text = "Edit Item";
            editItemToolStripMenuItem.Click += editItemToolStripMenuItem_Click;
            // 
            // removeToolStripMenuItem
            // 
            removeToolStripMenuItem.Image = Resources.delete_object;
            removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            removeToolStripMenuItem.Size = new Size(147, 22);
            removeToolStripMenuItem.Text = "Remove";
            removeToolStripMenuItem.Click += removeToolStripMenuItem_Click;
            // 
            // addRangeToolStripMenuItem
            // 
            addRangeToolStripMenuItem.Image = Resources.add_channel;
            addRangeToolStripMenuItem.Name = "addRangeToolStripMenuItem";
            addRangeToolStripMenuItem.Size = new Size(147, 22);
            addRangeToolStripMenuItem.Text = "AddRange";
            addRangeToolStripMenuItem.Click += addRangeToolStripMenuItem_Click;
            // 
            // errorText
            // 
            errorText.AutoSize = true;
            errorText.Location = new Point(168, 189);
            errorText.Name = "errorText";
            errorText.Size = new Size(35, 13);
            errorText.TabIndex = 1;
            errorText.Text = "label1";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Controls.Add(_lblStorageName, 1, 2);
            tableLayoutPanel1.Controls.Add(headerGrid, 1, 1);
            tableLayoutPanel1.Controls.Add(tableGrid, 1, 3);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new Size(446, 529);
            tableLayoutPanel1.TabIndex = 2;
            // 
            // _lblStorageName
            // 
            _lblStorageName.BackColor = Color.Transparent;
            _lblStorageName.BackgroundStyle.Class = "";
            tableLayoutPanel1.SetColumnSpan(_lblStorageName, 2);
            _lblStorageName.Dock = DockStyle.Top;
            _lblStorageName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            _lblStorageName.ForeColor = SystemColors.GrayText;
            _lblStorageName.Location = new Point(3, 154);
            _lblStorageName.Name = "_lblStorageName";
            _lblStorageName.Size = new Size(420, 24);
            _lblStorageName.TabIndex = 6;
            _lblStorageName.Text = "Stored in Library or Configuration";
            _lblStorageName.TextAlignment = StringAlignment.Center;
            // 
            // headerGrid
            // 
            headerGrid.AutoSize = true;
            headerGrid.Dock = DockStyle.Fill;
            headerGrid.Location = new Point(23, 23);
            headerGrid.MinimumSize = new Size(300, 125);
            headerGrid.Name = "headerGrid";
            headerGrid.Size = new Size(400, 125);
            headerGrid.TabIndex = 0;
            headerGrid.Title = "title";
            // 
            // tableGrid
            // 
            tableGrid.AutoSize = true;
            tableGrid.ContextMenuStrip = contextMenuStripTableGrid;
            tableGrid.Dock = DockStyle.Top;
            tableGrid.Location = new Point(23, 184);
            tableGrid.MinimumSize = new Size(300, 300);
            tableGrid.Name = "tableGrid";
            tableGrid.Size = new Size(400, 300);
            tableGrid.TabIndex = 1;
            tableGrid.Title = "title";
            // 
            // _mainLayoutPanel
            // 
            _mainLayoutPanel.CanvasColor = SystemColors.Control;
            _mainLayoutPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            _mainLayoutPanel.Controls.Add(tableLayoutPanel1);
            _mainLayoutPanel.Dock = DockStyle.Fill;
            _mainLayoutPanel.Location = new Point(0, 0);
            _mainLayoutPanel.Name = "_mainLayoutPanel";
            _mainLayoutPanel.Size = new Size(446, 529);
            _mainLayoutPanel.Style.Alignment = StringAlignment.Center;
            _mainLayoutPanel.Style.BackColor1.Alpha = 0;
            _mainLayoutPanel.Style.BackColor1.Color = Color.Transparent;
            _mainLayoutPanel.Style.BackColor2.Alpha = 0;
            _mainLayoutPanel.Style.BackColor2.Color = Color.Transparent;
            _mainLayoutPanel.Style.BorderColor.Alpha = 0;
            _mainLayoutPanel.Style.BorderColor.Color = Color.Transparent;
            _mainLayoutPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            _mainLayoutPanel.Style.GradientAngle = 90;
            _mainLayoutPanel.TabIndex = 3;
            // 
            // ServiceView
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(247, 247, 247);
            Controls.Add(_mainLayoutPanel);
            Controls.Add(errorText);
            Name = "ServiceView";
            Size = new Size(446, 529);
            contextMenuStripTableGrid.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            _mainLayoutPanel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
