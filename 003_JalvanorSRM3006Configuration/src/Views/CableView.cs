/*
 * Displays and edits one cable in two grids: a nine-row header of descriptive fields and a table
 * of calibration points, each pairing a frequency with an attenuation factor. ShowItem either
 * shows the error label or calls FillData, which unhooks the grid handlers, fills both grids from
 * the cable, sets read-only state and colours from the presenter's IsEditAllowed, and hooks the
 * handlers back on. Header edits go to presenter Change methods in CellValidating and are
 * redisplayed from the cable in CellValidated. Table edits go to the presenter in CellValueChanged
 * and revert to text saved on CellEnter when rejected.
 */
using System;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Practices.ObjectBuilder;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.Configuration.GridHelper;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewCellImplementations;
using Jalvanor.SRM3006.Windows.Forms.Controls;
using System.Globalization;
using Jalvanor.SRM3006.Windows.Forms.SRMInterchange;
using SRMInterchange;
using SRMInterchange.Helper;
using SRMUserControls;
using CableViewPresenter = Jalvanor.SRM3006.Configuration.Views.CableViewPresenter;
using Jalvanor.SRM3006.Configuration.Views.CableCalibrationPointView;
using Jalvanor.SRM3006.Configuration.Views.CableCalibrationPointViewEdit;
using Jalvanor.SRM3006.Configuration.Views.DeleteItemsAnimationView;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;



namespace Jalvanor.SRM3006.Configuration.Views
{
    [SmartPart]
    public partial class CableView : UserControl, ICableView, IRegisterToolbarEvents, IProvideCopyToClipboardData, IScrollbarMinSizeInfo
    {
        #region [Members]
        /// <summary>
        /// Table-grid column of the attenuation factor; it has the same index as ColumnIndexValue,
        /// and the clipboard export reads the column through this name.
        /// </summary>
        private const int ColumnIndexAttenuationFactor = 1;
        /// <summary>
        /// Frequency column of the table grid, index 0 because InitTable adds it first; the
        /// header-click sort tests ColumnIndexID, which has the same value.
        /// </summary>
        private const int ColumnIndexFrequencyValue = 0;
        /// <summary>
        /// Label column of the header grid, holding the localized field names; LocalizeTable and
        /// the header-click sort also use it as index 0 of the table grid.
        /// </summary>
        private const int ColumnIndexID = 0;
        /// <summary>
        /// Editable value column of the header grid and attenuation column of the table grid;
        /// CellFormatting and CellValidating return early for every other column.
        /// </summary>
        private const int ColumnIndexValue = 1;
        /// <summary>
        /// Header row count; InitHeader adds exactly this many rows, so every RowIndex constant
        /// below must stay within 0..8.
        /// </summary>
        private const int NumberHeaderRows = 9;
        /// <summary>
        /// Row whose value cell InitHeader replaces with a CalendarCell; it is formatted and parsed
        /// as a date rather than as plain text.
        /// </summary>
        private const int RowIndexCalibrationDate = 6;
        private const int RowIndexDeviceName = 3;
        private const int RowIndexLongName = 1;
        private const int RowIndexManufacturer = 2;
        /// <summary>
        /// The maximum and minimum frequency rows hold CustomCombinedSIUnitCell cells, and their
        /// text is handed to the presenter as a string.
        /// </summary>
        private const int RowIndexMaximumFrequency = 8;
        private const int RowIndexMinimumFrequency = 7;
        private const int RowIndexModelNumber = 4;
        private const int RowIndexSerialNumber = 5;
        private const int RowIndexShortName = 0;
        /// <summary>
        /// Created lazily by the Helper property with the presenter and both inner grids; toolbar
        /// registration, visibility handling and disabling the edit buttons all go through it.
        /// </summary>
        private CategoryHelper<Infrastructure.Interface.Presenter<ICableView>, ICableView> _helper;
        /// <summary>
        /// Cable last passed to FillData; date formatting, the refill after validation and the add,
        /// edit and value-change paths read it. ShowItem with null or invalid data leaves it
        /// unchanged.
        /// </summary>
        private ICable _shownCable;
        /// <summary>
        /// Frequency sort order read by FillTableData; FillData resets it to ascending for a
        /// different cable, and clicking the frequency column header flips it.
        /// </summary>
        private compMethod _sortingMethodFreq;
        /// <summary>
        /// Text of the table cell last entered while editing was allowed; ResetContent writes it
        /// back when an edit is rejected or unreadable.
        /// </summary>
        private string _rememberContent;
        /// <summary>
        /// Set only through the Presenter setter; most handlers dereference it without a null
        /// check, so it must be set before the control loads or becomes visible.
        /// </summary>
        private CableViewPresenter _presenter;
        /// <summary>
        /// Combined minimum size of header grid, table grid and storage label; recomputed after
        /// InitView, LocalizeView and each FillData.
        /// </summary>
        private Size _minViewSize = default(Size);
        #endregion [Members]

        #region [Methods]
        /// <summary>
        /// Initializes a new instance of the <see cref="CableView"/> class.
        /// </summary>
        public CableView()
        {
            // Designer controls must exist first, because every later step reaches into headerGrid
            // and tableGrid.
            InitializeComponent();

            // Delete-key handling is attached once here and is not part of the Register/DeRegister
            // pairs, so it stays active even while FillData has the other handlers unhooked.
            this.tableGrid.dataGridView1.KeyDown +=
                (tableGrid_KeyDown);

            // Also attached for the control's whole life, outside the Register/DeRegister pairs.
            errorText.VisibleChanged += errorText_VisibleChanged;

            // Builds columns, header rows and special cells before the grid handlers are attached,
            // so setting up cells does not trigger validation or presenter calls.
            InitView();

            // Only header and table handlers are attached; toolbar handlers go through Helper,
            // which needs the presenter, and a property setter can only run after this
            // constructor, so FillData attaches them first.
            InitialRegisterEvents();
        }
        #endregion [Methods]


        #region [Presenterproperty]
        /// <summary>
        /// getset presenter
        /// </summary>
        [CreateNew]
        public CableViewPresenter Presenter
        {
            // CreateNew has the ObjectBuilder create a new presenter and pass it here; the view
            // registers itself as that presenter's View at once.
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }

        #endregion

        #region [Helper]
        /// <summary>
        /// Gets the helper.
        /// </summary>
        /// <value>The helper.</value>
        public CategoryHelper<Presenter<ICableView>, ICableView> Helper
        {
            get
            {
                // Built on first use only and capturing the presenter current at that moment, so
                // Helper must not be read before the Presenter setter has run.
                if (_helper == null)
                {
                    _helper = new CategoryHelper<Presenter<ICableView>, ICableView>(this._presenter, this.headerGrid.dataGridView1, this.tableGrid.dataGridView1, null);
                }
                return _helper;
            }
        }
        #endregion

        #region [dipose & load]
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {

            // Managed cleanup runs only on an explicit Dispose, not from the finalizer path.
            if (disposing)
            {
                // The view leaves the presenter's WorkItem before the presenter is disposed, since
                // the WorkItem is reached through the presenter.
                if (_presenter != null &&
                    _presenter.WorkItem != null)
                {
                    _presenter.WorkItem.Items.Remove(this);
                }
                if (_presenter != null)
                {
                    _presenter.Dispose();
                }

                // Releases the designer container, which owns contextMenuStripTableGrid because
                // the menu was created with it.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        protected override void OnLoad(EventArgs e)
        {
            // The presenter prepares the view before base.OnLoad raises Load to any other
            // subscribers.
            _presenter.OnViewReady();
            base.OnLoad(e);
        }
        #endregion [dipose & load]


        #region [make eventfunctions inactiv depend on errortext is visible]
        void errorText_VisibleChanged(object sender, EventArgs e)
        {
            // Only the change to visible matters; hiding the label again does not re-enable the
            // buttons here.
            if (!errorText.Visible)
            {
                return;
            }

            this.Helper.DisableAllCategoryEditButtons();
        }
        #endregion

        #region register and deregister events
        /// <summary>
        /// Initials the register events.
        /// </summary>
        public void InitialRegisterEvents()
        {
            // headertable events
            RegisterHeaderEvents();
            // table events
            RegisterTableEvents();
        }

        /// <summary>
        /// Full set used by FillData, including toolbar events; each call must be balanced by
        /// DeRegisterEvents, otherwise the grid handlers would be attached twice and run twice per
        /// event.
        /// </summary>
        private void RegisterEvents()
        {
            this.RegisterHeaderEvents();
            this.RegisterTableEvents();
            this.RegisterToolbarEvents();
        }

        /// <summary>
        /// Unhooks header, table and toolbar handlers so values written by code do not reach the
        /// presenter. Removing an event handler that is not attached does nothing, so the grid part
        /// may run twice in a row.
        /// </summary>
        private void DeRegisterEvents()
        {
            DeRegisterHeaderEvents();
            DeRegisterTableEvents();
            this.DeRegisterToolbarEvents();
        }

        /// <summary>
        /// Each removal builds a new delegate; it still matches the one added in
        /// RegisterTableEvents because delegates compare equal by target and method.
        /// </summary>
        private void DeRegisterTableEvents()
        {
            tableGrid.dataGridView1.DoubleClick -=
                new EventHandler(dataGridView1_DoubleClick);
            tableGrid.dataGridView1.EditingControlShowing -=
                new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);
            tableGrid.dataGridView1.ColumnHeaderMouseClick -=
                new DataGridViewCellMouseEventHandler(dataGridView1_ColumnHeaderMouseClick);
            tableGrid.dataGridView1.CellEnter -=
                new DataGridViewCellEventHandler(this.tableDataGridView1_CellEnter);
            tableGrid.dataGridView1.CellValueChanged -=
                new DataGridViewCellEventHandler(this.tableDataGridView1_CellValueChanged);
            tableGrid.dataGridView1.GotFocus -=
                new EventHandler(this.TableGrid_GotFocus);
            tableGrid.dataGridView1.KeyPress -=
                new KeyPressEventHandler(this.dataGridView1_KeyPress);
        }

        private void DeRegisterHeaderEvents()
        {
            headerGrid.dataGridView1.DataError -=
                new DataGridViewDataErrorEventHandler(dataGridView1_DataError);
            headerGrid.dataGridView1.CellValidating -=
                new DataGridViewCellValidatingEventHandler(dataGridView1_CellValidating);
            headerGrid.dataGridView1.CellValidated -=
                new DataGridViewCellEventHandler(dataGridView1_CellValidated);
            headerGrid.dataGridView1.CellFormatting -=
                new DataGridViewCellFormattingEventHandler(dataGridView1_CellFormatting);
            headerGrid.dataGridView1.GotFocus -=
                new EventHandler(HeaderGrid_GotFocus);
            headerGrid.dataGridView1.KeyPress -=
                new KeyPressEventHandler(this.dataGridView1_KeyPress);
        }

        /// <summary>
        /// Table grid: double click and in-cell context menu for editing, frequency sorting, saving
        /// and checking edited values, focus highlighting and the copy key.
        /// </summary>
        private void RegisterTableEvents()
        {
            tableGrid.dataGridView1.DoubleClick +=
                new EventHandler(dataGridView1_DoubleClick);
            tableGrid.dataGridView1.EditingControlShowing +=
                new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);
            tableGrid.dataGridView1.ColumnHeaderMouseClick +=
                new DataGridViewCellMouseEventHandler(dataGridView1_ColumnHeaderMouseClick);
            tableGrid.dataGridView1.CellEnter +=
                new DataGridViewCellEventHandler(this.tableDataGridView1_CellEnter);
            tableGrid.dataGridView1.CellValueChanged +=
                new DataGridViewCellEventHandler(this.tableDataGridView1_CellValueChanged);
            tableGrid.dataGridView1.GotFocus +=
                new EventHandler(this.TableGrid_GotFocus);
            tableGrid.dataGridView1.KeyPress +=
                new KeyPressEventHandler(this.dataGridView1_KeyPress);
        }

        /// <summary>
        /// Header grid: validation hands values to the presenter, formatting shows the calibration
        /// date, and both grids share the key-press handler.
        /// </summary>
        private void RegisterHeaderEvents()
        {
            headerGrid.dataGridView1.DataError +=
                new DataGridViewDataErrorEventHandler(dataGridView1_DataError);
            headerGrid.dataGridView1.CellValidating +=
                new DataGridViewCellValidatingEventHandler(dataGridView1_CellValidating);
            headerGrid.dataGridView1.CellValidated +=
                new DataGridViewCellEventHandler(dataGridView1_CellValidated);
            headerGrid.dataGridView1.CellFormatting +=
                new DataGridViewCellFormattingEventHandler(dataGridView1_CellFormatting);
            headerGrid.dataGridView1.GotFocus +=
                new EventHandler(HeaderGrid_GotFocus);
            headerGrid.dataGridView1.KeyPress +=
                new KeyPressEventHandler(this.dataGridView1_KeyPress);
        }
        #endregion

        #region GotFocus events
        /// <summary>
        /// After a header cell passes validation, every header cell is reloaded from the cable, so
        /// the grid shows what the presenter stored rather than what was typed.
        /// </summary>
        private void dataGridView1_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            this.FillHeaderData(this._shownCable);
        }

        private void HeaderGrid_GotFocus(object sender, EventArgs e)
        {
            // Marks the header grid as active and the table grid as inactive; TableGrid_GotFocus
            // does the reverse, so only one grid looks active at a time.
            TableGridHelper.ShowTableAsActive(headerGrid.dataGridView1, true);
            TableGridHelper.ShowTableAsActive(tableGrid.dataGridView1, false);
        }

        private void TableGrid_GotFocus(object sender, EventArgs e)
        {
            TableGridHelper.ShowTableAsActive(headerGrid.dataGridView1, false);
            TableGridHelper.ShowTableAsActive(tableGrid.dataGridView1, true);
        }
        #endregion

        #region [DataGridView Events]

        /// <summary>
        /// Runs when a table cell opens its editor. Without edit rights the edit is ended at once;
        /// otherwise the editor gets the table's context menu, so a right click inside a cell being
        /// edited offers add, edit and remove as well.
        /// </summary>
        void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control == null)
            {
                return;
            }

            if (!_presenter.IsEditAllowed())
            {
                TableGridHelper.EndEdit(sender);
                return;
            }

            e.Control.ContextMenuStrip = this.contextMenuStripTableGrid;
        }

        void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the value column of the header is formatted.
            if (e.ColumnIndex != ColumnIndexValue)
            {
                return;
            }

            // Of the header rows, only the calibration date needs special display.
            if (e.RowIndex == RowIndexCalibrationDate)
            {
                if (e.Value == null)
                {
                    return;
                }

                DateTime temp;
                // The cell content is only checked to be a date; the displayed text comes from
                // _shownCable.CalibrationDate, not from the cell value.
                if (!DateTime.TryParse(e.Value.ToString(), out temp))
                {
                    return;
                }

                // format cell with datetimeformat
                e.Value = _shownCable.CalibrationDate.ToString("D", SRMUserSettings.Instance.SRMDateTimeFormatProvider);
                // Tells the grid the display value is final, so no default conversion runs on it.
                e.FormattingApplied = true;
            }
        }

        void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Having any DataError handler keeps the grid from showing its default error dialog;
            // the event is not cancelled.
            e.Cancel = false;
        }

        void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            // Any open edit is ended first, before the edit rights check and before any dialog
            // opens.
            TableGridHelper.EndEdit(sender);

            if (!_presenter.IsEditAllowed())
            {
                return;
            }

            // With no selected row this opens the add dialog, with one the edit dialog, with more
            // than one nothing.
            this.EditEntryPoint();
        }

        private void ShowCableCalibrationPointView_Add()
        {
            // Modal dialog preset to the decibel attenuation unit and bound to the shown cable.
            CableCalibrationPointViewAdd viewCableCalibrationPointViewAdd = new CableCalibrationPointViewAdd(UnitFlyweightFactory.Instance.GetCableAttenuationUnit(CableFactorUnitKeys.Dezibel), _shownCable);
            viewCableCalibrationPointViewAdd.ShowDialog();
        }

        /// <summary>
        /// Validates header edits before they are committed, for the value column only.
        /// </summary>
        void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex != ColumnIndexValue)
            {
                return;
            }

            string errorLog = String.Empty;
            bool success = true;
            // Only ChangeLongName can set CancelResult; for every other row it stays OK.
            DialogResult CancelResult = DialogResult.OK;
            // Accepted date input: the long ("D") or short ("d") date pattern of the configured
            // format provider.
            string[] formatStrings = new string[] { "D", "d" };

            // Each header row maps to one presenter Change method, which returns false and fills
            // errorLog when it rejects the new value.
            switch (e.RowIndex)
            {
                case RowIndexShortName:
                    success = _presenter.ChangeShortName(e.FormattedValue as string, out errorLog);
                    break;

                case RowIndexLongName:
                    success = _presenter.ChangeLongName(e.FormattedValue as string, out errorLog, out CancelResult);
                    break;

                case RowIndexManufacturer:
                    success = _presenter.ChangeManufacturer(e.FormattedValue as string, out errorLog);
                    break;

                case RowIndexDeviceName:
                    success = _presenter.ChangeDeviceName(e.FormattedValue as string, out errorLog);
                    break;

                case RowIndexModelNumber:
                    success = _presenter.ChangeModelNumber(e.FormattedValue as string, out errorLog);
                    break;

                case RowIndexSerialNumber:
                    success = _presenter.ChangeSerialNumber(e.FormattedValue as string, out errorLog);
                    break;

                case RowIndexCalibrationDate:
                    {
                        DateTime result;
                        // A value matching neither pattern leaves success true and the presenter
                        // uncalled, so validation passes and the refill in CellValidated shows the
                        // stored date again.
                        bool parseSuccessfull = DateTime.TryParseExact(e.FormattedValue as string, formatStrings, SRMUserSettings.Instance.SRMDateTimeFormatProvider, DateTimeStyles.None, out result);
                        if (parseSuccessfull)
                        {
                            success = _presenter.ChangeCalibrationDate(result, out errorLog);
                        }
                        break;
                    }

                case RowIndexMinimumFrequency:
                    // The frequency rows pass raw text; reading value and unit from it is left to
                    // the presenter.
                    success = _presenter.ChangeFrequencyMiniumum(e.FormattedValue.ToString(), out errorLog);
                    break;

                case RowIndexMaximumFrequency:
                    success = _presenter.ChangeFrequencyMaxiumum(e.FormattedValue.ToString(), out errorLog);
                    break;
            }

            // A non-OK answer from the long-name path cancels validation and discards the typed
            // text, whether or not the change itself succeeded.
            if (CancelResult != DialogResult.OK)
            {
                e.Cancel = true;
                headerGrid.dataGridView1.CancelEdit();
            }

            if (success)
            {
                return;
            }

            // Cancel keeps the edit from being committed; after the presenter's message is shown,
            // CancelEdit brings back the value the cell held before editing.
            e.Cancel = true;
            MessageBoxView info = new MessageBoxView(
                errorLog,
                LanguagePicker.Instance.GetValueForID(
                        "ID_ErrorMessageTitle"),
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            info.ShowDialog();

            headerGrid.dataGridView1.CancelEdit();
        }

        void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only the frequency column header sorts: each click flips between ascending and
            // descending, then the presenter is asked to refresh the data.
            switch (e.ColumnIndex)
            {
                case ColumnIndexID:
                    _sortingMethodFreq = TableGridHelper.ToggleSortMethod(_sortingMethodFreq);
                    _presenter.RefreshDataFilling();
                    break;
                default:
                    return;
            }
        }

        private void contextMenuStripTableGrid_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

            // The menu still opens without edit rights, but with every item disabled.
            if (!_presenter.IsEditAllowed())
            {
                addNewItemToolStripMenuItem.Enabled = false;
                editItemToolStripMenuItem.Enabled = false;
                removeToolStripMenuItem.Enabled = false;
                return;
            }

            // Selection count decides the items; for example 3 selected rows allow add and remove
            // but not edit, because editing works on exactly one row.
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

                default: // more than 1
                    addNewItemToolStripMenuItem.Enabled = true;
                    editItemToolStripMenuItem.Enabled = false;
                    removeToolStripMenuItem.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Opens the same dialog as AddNewEntryPoint, but without its exception logging.
        /// </summary>
        private void addNewItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // add new
            ShowCableCalibrationPointView_Add();
        }

        private void editItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EditEntryPoint();
        }

        /// <summary>
        /// Confirmation and the actual removal happen in DeleteEntryPoint.
        /// </summary>
        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.DeleteEntryPoint();
        }

        void tableDataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Without edit rights nothing can change, so no text is saved.
            if (!_presenter.IsEditAllowed())
            {
                return;
            }

            // A null cell leaves the previously saved text in place.
            if (tableGrid.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                _rememberContent = tableGrid.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            }
        }

        /// <summary>
        /// Handles edits in the table grid; an accepted change goes to the presenter for the row's
        /// calibration point, a rejected or unreadable one puts the saved text back.
        /// </summary>
        private void tableDataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the column header row.
            if (e.RowIndex < 0)
            {
                return; // header selected
            }

            // get calpoint
            ICableCalibrationPointEntry cableCalibrationPointEntry = tableGrid.dataGridView1.Rows[e.RowIndex].Tag as ICableCalibrationPointEntry;
            // Rows without a calibration point in Tag are ignored; FillTableData is what puts the
            // entry there.
            if (cableCalibrationPointEntry == null)
            {
                return;
            }

            string errorLog;
            bool success = false;

            DataGridViewCell cell = this.tableGrid.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // Only the two known columns are handled; any other column returns without reaching
            // the presenter.
            if (e.ColumnIndex == ColumnIndexFrequencyValue)
            {
                CustomCombinedSIUnitCell customCell = cell as CustomCombinedSIUnitCell;
                if (customCell == null)
                {
                    return;
                }

                // Splits the cell text into a numeric value and an optional unit; null means the
                // text could not be read, and the saved text is written back.
                CombinedSIUnitValueAndUnitPair cellContent = customCell.ExtractCellValueWithUnit();

                if (cellContent == null)
                {
                    this.ResetContent(customCell);
                    return;
                }

                ICombinedSIUnit unit = cellContent.Unit;

                // Without a typed unit, the unit the table already displays for this entry is
                // used, so typing just a number keeps the shown unit.
                if (cellContent.Unit == null)
                {
                    unit = ShownEntryHelper.Instance.ShownFreqUnit(cableCalibrationPointEntry.Frequency, cableCalibrationPointEntry.FrequencyUnit);
                }

                // The presenter updates the entry on the shown cable and reports a rejection
                // through errorLog.
                success = this._presenter.ChangeCalibrationPointFrequency(cableCalibrationPointEntry, _shownCable, cellContent.UnitValue, unit, out errorLog);
            }
            else if (e.ColumnIndex == ColumnIndexValue)
            {
                CustomCableAttenuationFactorUnitCell customCell = cell as CustomCableAttenuationFactorUnitCell;
                if (customCell == null)
                {
                    return;
                }

                CableAttenuationFactorValueAndUnitPair cellContent = customCell.ExtractCellValueWithUnit();

                if (cellContent == null)
                {
                    this.ResetContent(customCell);
                    return;
                }

                IUnitCableAttenuationFactor unit = cellContent.Unit;

                if (cellContent.Unit == null)
                {
                    // Attenuation values typed without a unit keep the entry's current calibration
                    // unit.
                    unit = cableCalibrationPointEntry.CalUnit;
                }

                success = this._presenter.ChangeCalibrationPointCalibrationValue(cableCalibrationPointEntry, _shownCable, cellContent.UnitValue, unit, out errorLog);
            }
            else
            {
                return;
            }

            if (!success)
            {
                // An empty errorLog suppresses the message box, but the cell is still reset.
                if (!(errorLog == string.Empty))
                {
                    MessageBoxView info = new MessageBoxView(
                        errorLog,
                        LanguagePicker.Instance.GetValueForID(
                                "ID_ErrorMessageTitle"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    info.ShowDialog();
                }

                // Puts back the text saved on CellEnter.
                ResetContent(cell);
            }
        }

        private void ResetContent(DataGridViewCell cell)
        {
            // Writing Value here raises CellValueChanged again, so the restored text goes through
            // the same handler while table handlers are attached.
            cell.Value = _rememberContent;
        }

        #endregion

        #region [Init and Localize Events]

        private void InitView()
        {
            // Header rows must exist before their cells are replaced, and table columns before any
            // fill.
            InitHeader();
            InitTable();
            InitErrorText();

            // First size estimate, before any cable or localized text is present; LocalizeView and
            // FillData recompute it.
            this._minViewSize = TableGridMinimumSizeHelper.GetMinimumViewSize((this.headerGrid.GetNeededSize()),
                (this.tableGrid.GetNeededSize(4)),
                _lblStorageName.Height);
        }

        private void InitErrorText()
        {
            // Overrides the designer's AutoSize so the label can fill the control and centre its
            // message.
            errorText.AutoSize = false;
            errorText.Dock = DockStyle.Fill;
            errorText.TextAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// only once on loading a cablegridview
        /// </summary>
        private void InitTable()
        {
            // Create table column for tablegrid
            UnitTextBoxColumn<CustomCombinedSIUnitCell> columnFreqValue = new UnitTextBoxColumn<CustomCombinedSIUnitCell>();
            // Frequency column, added first, so it becomes index 0 (ColumnIndexFrequencyValue).
            columnFreqValue.Name = "Frequency";
            columnFreqValue.HeaderText = "Frequency";
            this.tableGrid.dataGridView1.Columns.Add(columnFreqValue);

            // Attenuation column at index 1; its header text is set by LocalizeTable and again on
            // every FillTableData.
            UnitTextBoxColumn<CustomCableAttenuationFactorUnitCell> columnFactor = new UnitTextBoxColumn<CustomCableAttenuationFactorUnitCell>();
            columnFactor.Name = "AttenuationFactor";
            this.tableGrid.dataGridView1.Columns.Add(columnFactor);

            // The attenuation column takes the remaining width of the table.
            this.tableGrid.dataGridView1.Columns[ColumnIndexValue].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // standard view entries 
            TableGridHelper.ShowTableAsActive(tableGrid.dataGridView1, true);
        }

        private void InitHeader()
        {
            // Header grid
            headerGrid.dataGridView1.Rows.Add(NumberHeaderRows); // header grid rows
            // At construction _shownCable is still null, so this returns at once; FillHeaderData
            // applies the limits once a cable is shown.
            SetMaxInputForCells();

            // Must follow Rows.Add, because the replaced cell belongs to a row that has to exist.
            InitCalibrationDateSelectionCell();

            // frequency
            headerGrid.dataGridView1.Rows[RowIndexMinimumFrequency].Cells[ColumnIndexValue] = new CustomCombinedSIUnitCell();
            headerGrid.dataGridView1.Rows[RowIndexMaximumFrequency].Cells[ColumnIndexValue] = new CustomCombinedSIUnitCell();

            // The header starts inactive while InitTable marks the table active.
            TableGridHelper.ShowTableAsActive(headerGrid.dataGridView1, false);
        }

        private void SetMaxInputForCells()
        {
            // Limits come from the cable, so nothing is set until one is shown.
            if (this._shownCable == null)
            {
                return;
            }

            // Each text row gets the character limit the cable reports; the calibration date row
            // gets none.
            headerGrid.SetMaxInputLength(RowIndexLongName, ColumnIndexValue, this._shownCable.MaxCharsForLongName);
            headerGrid.SetMaxInputLength(RowIndexShortName, ColumnIndexValue, this._shownCable.MaxCharsForShortname);
            headerGrid.SetMaxInputLength(RowIndexManufacturer, ColumnIndexValue, this._shownCable.MaxCharsForManufacturer);
            headerGrid.SetMaxInputLength(RowIndexDeviceName, ColumnIndexValue, this._shownCable.MaxCharsForDeviceName);
            headerGrid.SetMaxInputLength(RowIndexModelNumber, ColumnIndexValue, this._shownCable.MaxCharsForModel);
            headerGrid.SetMaxInputLength(RowIndexSerialNumber, ColumnIndexValue, this._shownCable.MaxCharsForSerialNo);
            headerGrid.SetMaxInputLength(RowIndexMinimumFrequency, ColumnIndexValue, this._shownCable.MaxCharsForFmin);
            headerGrid.SetMaxInputLength(RowIndexMaximumFrequency, ColumnIndexValue, this._shownCable.MaxCharsForFmax);
        }

        private void InitCalibrationDateSelectionCell()
        {
            // Gives the date row a calendar cell in place of the default text cell.
            CalendarCell calendarCell = new CalendarCell();
            this.headerGrid.dataGridView1.Rows[RowIndexCalibrationDate].Cells[ColumnIndexValue] = calendarCell;
        }

        /// <summary>
        /// Localizes the view.
        /// </summary>
        public void LocalizeView()
        {
            this.Text = LanguagePicker.Instance.GetValueForID("ID_CableText");
            LocalizeHeader();
            LocalizeTable();
            LocalizeTableGridContexMenu();
            // Storage text comes from the presenter when one is set.
            LocalizeStorageInformation();
            LocalizeErrorText();
            // Localized texts change the space the grids need, so the minimum size is recomputed
            // afterwards.
            _minViewSize = TableGridMinimumSizeHelper.GetMinimumViewSize((this.headerGrid.GetNeededSize()),
                this.tableGrid.GetNeededSize(4),
                _lblStorageName.Height);
        }

        /// <summary>
        /// Localizes the table grid contex menu.
        /// </summary>
        private void LocalizeTableGridContexMenu()
        {
            addNewItemToolStripMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_ContextAddNewItem");
            editItemToolStripMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_ContextEditItem");
            removeToolStripMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_ContextRemoveItem");
        }

        private void LocalizeErrorText()
        {
            this.errorText.Text = LanguagePicker.Instance.GetValueForID("ID_NoSingleItem");
        }

        /// <summary>
        /// Localizes the table.
        /// </summary>
        private void LocalizeTable()
        {
            // FillTableData overwrites the attenuation header with the ID_FactorAttenuation text
            // on each fill.
            tableGrid.Title = LanguagePicker.Instance.GetValueForID("ID_CableTableHeaderTitle");
            tableGrid.dataGridView1.Columns[ColumnIndexID].HeaderText = LanguagePicker.Instance.GetValueForID("ID_CableTableFrequency");
            tableGrid.dataGridView1.Columns[ColumnIndexValue].HeaderText = LanguagePicker.Instance.GetValueForID("ID_CableTableFactor");
        }
        /// <summary>
        /// Localizes the header.
        /// </summary>
        private void LocalizeHeader()
        {
            // Fills the label column of every header row; the value column is filled by
            // FillHeaderData.
            headerGrid.Title = LanguagePicker.Instance.GetValueForID("ID_CableHeaderTitle");
            headerGrid.dataGridView1.Rows[RowIndexShortName].Cells[ColumnIndexID].Value = LanguagePicker.Instance.GetValueForID("ID_CableShortname");
            headerGrid.dataGridView1.Rows[RowIndexLongName].Cells[ColumnIndexID].Value = LanguagePicker.Instance.GetValueForID("ID_CableLongname");
            headerGrid.dataGridView1.Rows[RowIndexManufacturer].Cells[ColumnIndexID].Value = LanguagePicker.Instance.GetValueForID("ID_CableManufacturer");
            headerGrid.dataGridView1.Rows[RowIndexDeviceName].Cells[ColumnIndexID].Value = LanguagePicker.Instance.GetValueForID("ID_CableDeviceName");
            headerGrid.dataGridView1.Rows[RowIndexModelNumber].Cells[ColumnIndexID].Value = LanguagePicker.Instance.GetValueForID("ID_CableModel");
            headerGrid.dataGridView1.Rows[RowIndexSerialNumber].Cells[ColumnIndexID].Value = LanguagePicker.Instance.GetValueForID("ID_CableSerialNumber");
            headerGrid.dataGridView1.Rows[RowIndexCalibrationDate].Cells[ColumnIndexID].Value = LanguagePicker.Instance.GetValueForID("ID_CableCalibrationDate");
            headerGrid.dataGridView1.Rows[RowIndexMinimumFrequency].Cells[ColumnIndexID].Value = LanguagePicker.Instance.GetValueForID("ID_CableFrequencyMinimum");
            headerGrid.dataGridView1.Rows[RowIndexMaximumFrequency].Cells[ColumnIndexID].Value = LanguagePicker.Instance.GetValueForID("ID_CableFrequencyMaximum");
        }
        #endregion

        #region [Handling data grid view and set background color and readonlymode]
        private void FillData(ICable cable)
        {
            // Wait form stays open for the whole fill and is closed at the end.
            WaitFormHelper test = new WaitFormHelper(this.ParentForm);

            // Reference comparison: refreshing the same cable keeps the user's sort order, a
            // different cable starts ascending.
            if (this._shownCable != cable)
            {
                // set inital sorting method when refreshing grid
                this._sortingMethodFreq = compMethod.SortAscending;
            }

            // remember shown cable
            this._shownCable = cable;

            // avoid that the corresponding values are shownduring the filling of the header
            DeRegisterEvents();

            // filling header
            FillHeaderData(cable);
            // Header first, then table; both are written while handlers are unhooked, so setting
            // cell values triggers no validation and no presenter call.
            FillTableData(cable);

            // Edit rights decide both the header's read-only state and the colours.
            if (_presenter.IsEditAllowed())
            {
                SetColumnsReadOnlyMode(false);
                SetEditBackgroundColor(true);
            }
            else
            {
                SetColumnsReadOnlyMode(true);
                SetEditBackgroundColor(false);
            }

            TableGridHelper.GetTableGridMinimumSizeForSingleTableGrid(tableGrid);

            // Recomputed because the filled header and table may need more space than before.
            this._minViewSize = TableGridMinimumSizeHelper.GetMinimumViewSize((this.headerGrid.GetNeededSize()),
                (this.tableGrid.GetNeededSize(4)),
                _lblStorageName.Height);

            // Handlers go back on, now including the toolbar ones through Helper.
            RegisterEvents();

            test.WaitFormClose();
        }

        /// <summary>
        /// Sets the color of the edit background.
        /// </summary>
        /// <param name="IsEditAllowed">if set to <c>true</c> [is edit allowed].</param>
        private void SetEditBackgroundColor(bool IsEditAllowed)
        {
            // Editable uses light grey 247,247,247, read-only the darker 224,224,224; both apply
            // to the control and to the table columns' default cell style, not to the header grid.
            if (IsEditAllowed)
            {
                this.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
                foreach (DataGridViewColumn column in tableGrid.dataGridView1.Columns)
                {
                    column.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
                }
            }
            else
            {
                this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
                foreach (DataGridViewColumn column in tableGrid.dataGridView1.Columns)
                {
                    column.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
                }
            }
        }

        /// <summary>
        /// colToggle true: make columns to readonly mode, false: readonly mode off
        /// </summary>
        /// <param name="isReadOnly">if set to <c>true</c> [is read only].</param>
        private void SetColumnsReadOnlyMode(bool isReadOnly)
        {
            // Only the header value column becomes read-only; table edits are blocked instead by
            // the IsEditAllowed checks in the table handlers.
            this.headerGrid.dataGridView1.Columns[ColumnIndexValue].ReadOnly = isReadOnly;
        }

        private void FillTableData(ICable cable)
        {
            if (cable == null)
            {
                return;
            }

            // Drops any pending table edit before rows are rewritten.
            this.tableGrid.dataGridView1.CancelEdit();
            this.tableGrid.dataGridView1.EndEdit();

            // Adjusts the grid for the number of calibration points; the loop below addresses rows
            // 0..count-1 and needs them to exist.
            CorrectTableViewEntries(cable);

            int viewEntrance = 0;

            // copy elements
            List<ICableCalibrationPointEntry> listCalibrationPoints = new List<ICableCalibrationPointEntry>();
            // Copied into a new list so sorting does not reorder the cable's own collection.
            foreach (ICableCalibrationPointEntry item in cable.CalibrationPoints)
            {
                listCalibrationPoints.Add(item);
            }

            // Any other sort value keeps the cable's order.
            switch (this._sortingMethodFreq)
            {
                case compMethod.SortAscending:
                    listCalibrationPoints.Sort(FrequencyPointComparer<IFrequencyPointEntry>.CompareIFrequencyPoints);
                    break;

                case compMethod.SortDescending:
                    listCalibrationPoints.Sort(FrequencyPointComparer<IFrequencyPointEntry>.CompareIFrequencyPointsDescending);
                    break;

                default:
                    break;
            }

            this.tableGrid.dataGridView1.Columns[ColumnIndexValue].HeaderText = LanguagePicker.Instance.GetValueForID("ID_FactorAttenuation");

            foreach (ICableCalibrationPointEntry item in listCalibrationPoints)
            {
                // The entry in Tag links the row back to its calibration point for value changes,
                // edit and delete.
                this.tableGrid.dataGridView1.Rows[viewEntrance].Tag = item;
                // Cell text is value, one space, unit; for example value text 2.5 with unit text
                // MHz gives "2.5 MHz". The clipboard export splits on that space.
                this.tableGrid.dataGridView1.Rows[viewEntrance].Cells[ColumnIndexFrequencyValue].Value = ShownEntryHelper.Instance.ShownFreqValue(item.Frequency, item.FrequencyUnit) + " " + ShownEntryHelper.Instance.ShownFreqUnit(item.Frequency, item.FrequencyUnit);
                this.tableGrid.dataGridView1.Rows[viewEntrance].Cells[ColumnIndexValue].Value = item.CalValue + " " + item.CalUnit;
                viewEntrance++;
            }
        }

        /// <summary>
        /// Corrects the table view entries.
        /// </summary>
        /// <param name="cable">The cable.</param>
        private void CorrectTableViewEntries(ICable cable)
        {
            // TableGridHelper gets only the point count and the grid.
            int cableCalibrationPointEntriesCount = cable.CalibrationPoints.Count;
            TableGridHelper.CorrectTableViewEntries(cableCalibrationPointEntriesCount, this.tableGrid.dataGridView1);
        }

        private void FillHeaderData(ICable cable)
        {
            if (cable == null)
            {
                return;
            }

            // Closes any open header edit before values are overwritten.
            this.headerGrid.dataGridView1.CancelEdit();
            this.headerGrid.dataGridView1.EndEdit();
            // The cable is known now, so the input limits can be applied.
            SetMaxInputForCells();
            headerGrid.dataGridView1.Rows[RowIndexShortName].Cells[ColumnIndexValue].Value = cable.ShortName;
            headerGrid.dataGridView1.Rows[RowIndexLongName].Cells[ColumnIndexValue].Value = cable.LongName;
            headerGrid.dataGridView1.Rows[RowIndexManufacturer].Cells[ColumnIndexValue].Value = cable.Manufacturer;
            headerGrid.dataGridView1.Rows[RowIndexDeviceName].Cells[ColumnIndexValue].Value = cable.DeviceName;
            headerGrid.dataGridView1.Rows[RowIndexModelNumber].Cells[ColumnIndexValue].Value = cable.TypeNumber;
            headerGrid.dataGridView1.Rows[RowIndexSerialNumber].Cells[ColumnIndexValue].Value = cable.SerialNumber;
            // Stored as a DateTime; CellFormatting shows it with the long date pattern.
            headerGrid.dataGridView1.Rows[RowIndexCalibrationDate].Cells[ColumnIndexValue].Value = cable.CalibrationDate;
            headerGrid.dataGridView1.Rows[RowIndexMinimumFrequency].Cells[ColumnIndexValue].Value = cable.FrequencyMinimumString;
            headerGrid.dataGridView1.Rows[RowIndexMaximumFrequency].Cells[ColumnIndexValue].Value = cable.FrequencyMaximumString;

            // The header may not shrink below the size its filled cells need.
            Size minHeaderColWidthNeeded = this.headerGrid.GetNeededSize();
            this.headerGrid.MinimumSize = minHeaderColWidthNeeded;
        }
        #endregion

        #region [Display of CableView on list item click]
        /// <summary>
        /// Shows the item.
        /// </summary>
        /// <param name="cable">The cable.</param>
        public void ShowItem(ICable cable)
        {
            // hide the DevComponents main panel into background
            this._mainLayoutPanel.Visible = (cable != null && cable.IsDataValid) ? true : false;

            // if data is valid and not null no errorText is necessary
            if (cable != null && cable.IsDataValid == true)
            {
                errorText.Visible = false;
            }
            else
            {
                errorText.Visible = true;
            }

            // if newValues are invalid, the message has to be shown
            if (cable != null && cable.IsDataValid == false)
            {
                // An invalid cable switches the label to the configuration-error message; for null
                // the label text is left as it is.
                errorText.Text = LanguagePicker.Instance.GetValueForID("ID_ConfigurationItemError");
            }

            // no data available so the dataView has to be filled with background design
            // this is necessary for better usability
            if ((cable == null) || (cable.IsDataValid == false))
            {
                // No fill for null or invalid data: handlers stay off so nothing reaches the
                // presenter, the background is set as for editing, and _shownCable keeps the
                // previous cable.
                DeRegisterEvents();
                SetEditBackgroundColor(true);
                return;
            }

            // Valid cable: full refill, which also reattaches all handlers.
            FillData(cable);
        }
        #endregion

        #region Implementations of  IProvideCopyToClipboardDataHelper
        /// <summary>
        /// Handles the IProvideCopyToClipboardDataHelper interface using a CopyToClipboardManager
        /// by creating a suitable CopyToClipboardData instance.
        /// </summary>
        /// <returns></returns>
        public CopyToClipboardData GetClipboardData()
        {
            // Two tables: the header grid as shown, and the calibration table split into value and
            // unit columns.
            CopyToClipboardData result = new CopyToClipboardData();

            CopyToClipboardDataTable copyTableHeaderGrid = CopyToClipboardTableCreator.CreateTable(headerGrid.Title, headerGrid.dataGridView1, false);
            result.Tables.Add(copyTableHeaderGrid);

            CopyToClipboardDataTable copyTableTableGrid = CopyToClipboardTableCreator.CreateTable(tableGrid.Title, GetItemTableGridViewForClipboard(), true);
            result.Tables.Add(copyTableTableGrid);

            return result;
        }


        private DataGridView GetItemTableGridViewForClipboard()
        {
            // Temporary grid used only as the data source for the clipboard table.
            ItemTableGridView itemTableGridViewForClipboard = new ItemTableGridView();
            // Table has columns: frequency value + unit + attenuation factor + unit
            int ColumnIndexValueValue = 0;
            int ColumnIndexValueUnit = 1;
            int ColumnIndexAttenuationValue = 2;
            int ColumnIndexAttenuationUnit = 3;
            int RowEntryIndex = 0;
            int SubColumnIndexValue = 1;

            try
            {
                // Unit column headers read as the localized text, then "[", the column header and
                // "]".
                string headerString = LanguagePicker.Instance.GetValueForID("ID_UnitValueUnit")
                                      + "[";

                itemTableGridViewForClipboard.dataGridView1.Columns.Add(string.Empty,
                                    (this.tableGrid.dataGridView1.Columns[ColumnIndexFrequencyValue].HeaderText));
                itemTableGridViewForClipboard.dataGridView1.Columns.Add(string.Empty,
                                    (headerString + this.tableGrid.dataGridView1.Columns[ColumnIndexFrequencyValue].HeaderText + "]"));

                itemTableGridViewForClipboard.dataGridView1.Columns.Add(string.Empty,
                                    this.tableGrid.dataGridView1.Columns[ColumnIndexAttenuationFactor].HeaderText);
                itemTableGridViewForClipboard.dataGridView1.Columns.Add(string.Empty,
                                    headerString + this.tableGrid.dataGridView1.Columns[ColumnIndexAttenuationFactor].HeaderText + "]");

                // With no rows only the four headers are exported.
                if (this.tableGrid.dataGridView1.Rows.Count > 0)
                {
                    itemTableGridViewForClipboard.dataGridView1.Rows.Add(this.tableGrid.dataGridView1.Rows.Count);
                    for (int i = 0; i < this.tableGrid.dataGridView1.Rows.Count; i++)
                    {
                        // Splits "2.5 MHz" into "2.5" and "MHz"; only the first two pieces are
                        // used. A null value or text without a space throws, and the catch falls
                        // back to the unsplit table grid.
                        string currentTableEntry = this.tableGrid.dataGridView1[ColumnIndexFrequencyValue, i].Value.ToString();
                        string[] currentEntry = currentTableEntry.Split(' ');
                        itemTableGridViewForClipboard.dataGridView1.Rows[i].Cells[ColumnIndexValueValue].Value = currentEntry[RowEntryIndex];
                        itemTableGridViewForClipboard.dataGridView1.Rows[i].Cells[ColumnIndexValueUnit].Value = currentEntry[SubColumnIndexValue];

                        currentTableEntry = this.tableGrid.dataGridView1[ColumnIndexAttenuationFactor, i].Value.ToString();
                        currentEntry = currentTableEntry.Split(' ');
                        itemTableGridViewForClipboard.dataGridView1.Rows[i].Cells[ColumnIndexAttenuationValue].Value = currentEntry[RowEntryIndex];
                        itemTableGridViewForClipboard.dataGridView1.Rows[i].Cells[ColumnIndexAttenuationUnit].Value = currentEntry[SubColumnIndexValue];
                    }
                }
            }
            catch (Exception)
            {
                // Any failure exports the two-column table as it is shown.
                return this.tableGrid.dataGridView1;
            }
            return itemTableGridViewForClipboard.dataGridView1;
        }
        #endregion

        #region [Toolbar events]

        /// <summary>
        /// Registers the toolbar events.
        /// </summary>
        public void RegisterToolbarEvents()
        {
            // Toolbar wiring is handed to the category helper.
            this.Helper.Register();
        }

        /// <summary>
        /// DeRegisters the toolbar events.
        /// </summary>
        public void DeRegisterToolbarEvents()
        {
            this.Helper.DeRegister();
        }

        /// <summary>
        /// Sets the storage information.
        /// </summary>
        /// <param name="storageName">Name of the storage.</param>
        public void SetStorageInformation(string storageName)
        {
            // Label sits between the header grid and the table grid.
            _lblStorageName.Text = storageName;
        }

        /// <summary>
        /// Localizes the storage information.
        /// </summary>
        private void LocalizeStorageInformation()
        {
            // Without a presenter the label is cleared instead.
            if (_presenter != null)
            {
                _presenter.LocalizeStorageInformation();
                return;
            }
            this.SetStorageInformation(string.Empty);
        }

        /// <summary>
        /// Adds the new entry point.
        /// </summary>
        public void AddNewEntryPoint()
        {
            // Exceptions from the add dialog are written to the logger and not passed on.
            try
            {
                // add new entry
                ShowCableCalibrationPointView_Add();
            }
            catch (Exception ex)
            {
                Alritra.Logging.Logger.WriteException(ex);
            }
        }

        /// <summary>
        /// Edits the entry point.
        /// </summary>
        public void EditEntryPoint()
        {
            // Cases follow the selection count: 0 opens the add dialog, 1 the edit dialog for that
            // row's entry, more than one does nothing.
            switch (tableGrid.dataGridView1.SelectedRows.Count)
            {
                default:
                    return;

                case 0:
                    // add new entry
                    ShowCableCalibrationPointView_Add();
                    break;

                case 1:
                    // edit entry
                    CableCalibrationPointViewEdit.CableCalibrationPointViewEdit viewCableCalibrationPointViewEdit = new CableCalibrationPointViewEdit.CableCalibrationPointViewEdit(tableGrid.dataGridView1.SelectedRows[0].Tag as ICableCalibrationPointEntry, _shownCable);
                    // Modal; the entry comes from the row Tag set by FillTableData.
                    viewCableCalibrationPointViewEdit.ShowDialog();
                    break;
            }
        }

        /// <summary>
        /// Deletes the entry point.
        /// </summary>
        public void DeleteEntryPoint()
        {
            int sel = 0;
            // Nothing selected, nothing to delete.
            if (tableGrid.dataGridView1.SelectedRows.Count <= 0)
            {
                return;
            }
            // get all selected input points
            List<ICableCalibrationPointEntry> cableCalibrationPoints = new List<ICableCalibrationPointEntry>();
            // sel ends as the index of the last row visited; that index is selected again after
            // removal.
            foreach (DataGridViewRow item in tableGrid.dataGridView1.SelectedRows)
            {
                cableCalibrationPoints.Add(item.Tag as ICableCalibrationPointEntry);
                sel = item.Index;
            }

            string message = string.Empty;
            // For more than one entry the count leads the message, e.g. "3 " followed by the
            // plural texts; one entry uses the singular texts.
            if (cableCalibrationPoints.Count > 1)
            {
                message = cableCalibrationPoints.Count + " " + LanguagePicker.Instance.GetValueForID("ID_ItemsRemoveMessage") + " " + LanguagePicker.Instance.GetValueForID("ID_RemoveItemsConfirmationMessage");
            }
            else
            {
                message = LanguagePicker.Instance.GetValueForID("ID_ItemRemoveMessage") + " " + LanguagePicker.Instance.GetValueForID("ID_RemoveItemConfirmationMessage");
            }

            MessageBoxView ObjInformation = new MessageBoxView(message,
                LanguagePicker.Instance.GetValueForID("ID_RemoveItemsTitle"),
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Warning);
            // Only Cancel aborts; any other dialog result goes on to delete.
            if (ObjInformation.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            // Progress form with one step per entry to remove.
            DeleteItemsAnimationViewForm waitItem = new DeleteItemsAnimationViewForm(cableCalibrationPoints.Count);
            waitItem.Show();
            // Entries are removed one at a time through the presenter.
            foreach (ICableCalibrationPointEntry item in cableCalibrationPoints)
            {
                // calls presenter methode
                _presenter.RemoveCableCalibrationPointEntry(item);

                waitItem.PerformStep();
            }
            // Reselects by the saved row index once removal is done.
            TableGridHelper.SetSelectionRow(sel, this.tableGrid.dataGridView1);

            waitItem.Close();

            Cursor.Current = Cursors.Arrow;
        }

        #endregion

        void tableGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes selected points only with edit rights; DeleteEntryPoint still asks
            // for confirmation.
            if (e.KeyCode == Keys.Delete && _presenter.IsEditAllowed())
            {
                DeleteEntryPoint();
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Base first, so other VisibleChanged subscribers run before the helper; _presenter
            // must already be set here.
            base.OnVisibleChanged(e);
            if (!this._presenter.IsActive)
            {
                return;
            }

            // The helper reacts to visibility only while the presenter is active.
            Helper.VisibleChanged();
        }

        #region IScrollbarMinSizeInfo Members

        public Size GetMinScrollSize()
        {
            // Width from the single-table minimum, height replaced by the table's own needed
            // height, then combined with header and label.
            Size tempMinViewSize = TableGridHelper.GetTableGridMinimumSizeForSingleTableGrid(tableGrid);
            tempMinViewSize.Height = this.tableGrid.GetNeededSize(4).Height;
            return TableGridMinimumSizeHelper.GetMinimumViewSize((this.headerGrid.GetNeededSize()),
                tempMinViewSize,
                _lblStorageName.Height);
        }
        #endregion

        #region IScrollbarMinSizeInfo Members


        public void EndEditMode()
        {
            // Ends editing in both grids through TableGridHelper.
            TableGridHelper.EndEditModeForTables(this.headerGrid, this.tableGrid);
        }


        #endregion

        #region Implementation of IProvideCopyToClipboardData
        public bool IsClipboardDataAvailable
        {
            get
            {
                // Decided by the helper from both grids.
                return ProvideCopyToClipboardDataHelper.ClipboardDataAvailable(headerGrid.dataGridView1, tableGrid.dataGridView1);
            }
        }
        #endregion

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key character 3 copies both grids through CopyToClipboardManager; every other
            // character is left to the grid.
            int value = e.KeyChar;
            switch (value)
            {
                case 3:
                    CopyToClipboardManager.CopyDataToClipboard((IProvideCopyToClipboardData)this);
                    break;
            }
        }
    }
}
