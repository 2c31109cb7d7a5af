/*
 * Shows one antenna for editing in two grids: a header grid with one row per antenna property
 * (labels in column 0, values in column 1) and a table grid of calibration points with frequency
 * and antenna-factor columns. ShowItem either hides everything behind an error label or calls
 * FillData, which detaches the grid handlers, writes the antenna into both grids, sets read-only
 * mode and colours, and attaches the handlers again. Header edits go through
 * dataGridView1_CellValidating to the presenter's Change methods. Table edits go through
 * tableDataGridView1_CellValueChanged to the calibration-point change methods. The presenter must
 * be injected through the Presenter setter before OnLoad, Helper or any handler that reads
 * _presenter runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.WinForms;
using Microsoft.Practices.ObjectBuilder;
using Jalvanor.SRM3006.Configuration.GridHelper;
using Jalvanor.SRM3006.Configuration.Properties;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.Windows.Forms;
using Jalvanor.SRM3006.Windows.Forms.Controls;
using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewCellImplementations;
using Jalvanor.SRM3006.Windows.Forms.SRMInterchange;

using Jalvanor.SRM3006.Configuration.ViewHelper;

using SRMInterchange;
using SRMInterchange.Helper;
using SRMUserControls;
using Alritra.Logging;

namespace Jalvanor.SRM3006.Configuration.Views {
    /// <summary>
    /// Class for showing an antenna
    /// </summary>
    [SmartPart]
    public class AntennaView : UserControl, IAntennaView,IRegisterToolbarEvents, IProvideCopyToClipboardData, IScrollbarMinSizeInfo {
        #region private consts
        
        /// <summary>
        /// Antenna-factor column of the calibration table; InitTable adds this column second, so it
        /// sits at index 1.
        /// </summary>
        private const int ColumnIndexAntennaFactor = 1;
        /// <summary>
        /// Frequency column of the calibration table (index 0). LocalizeHeader also uses this index
        /// as the label column of the header grid.
        /// </summary>
        private const int ColumnIndexFrequencyValue = 0;
        /// <summary>
        /// Column whose header click toggles the frequency sort order in
        /// dataGridView1_ColumnHeaderMouseClick.
        /// </summary>
        private const int ColumnIndexID = 0;

        /// <summary>
        /// Value column of the header grid. CellFormatting and CellValidating ignore every other
        /// column, and SetColumnsReadOnlyMode locks only this one.
        /// </summary>
        private const int ColumnIndexValue = 1;

        /// <summary>
        /// Header rows 0 to 11 exist for every antenna; row 12 (RowIndexCoding) exists only while
        /// HeaderRowCount is 13, which happens for a JalvanorDirectionalAntenna.
        /// </summary>
        private const int RowIndexCalibrationDate = 6;
        private const int RowIndexChannels = 11;

        private const int RowIndexDeviceName = 3;

        private const int RowIndexLongName = 1;

        private const int RowIndexManufacturer = 2;

        private const int RowIndexMaximumFrequency = 8;
        private const int RowIndexMinimumFrequency = 7;

        private const int RowIndexMNOL = 10;

        private const int RowIndexModelNumber = 4;
        private const int RowIndexProperty = 9;
        private const int RowIndexSerialNumber = 5;

        private const int RowIndexShortName = 0;
        private const int RowIndexCoding = 12;
        
        
        #endregion

        #region private fields

        /// <summary>
        /// Antenna currently filled into the grids; set only in FillData and null until the first
        /// valid ShowItem, so several handlers return early on null.
        /// </summary>
        private IAntenna _shownAntenna = null;
        /// <summary>
        /// Unit in which the antenna-factor column is displayed; stored by FillTableData and passed
        /// to the add and edit calibration-point dialogs.
        /// </summary>
        private IUnitAntennaFactor _shownAntUnit = null;

        /// <summary>
        /// Item lists behind the property and channel combo cells; created in InitHeader and used
        /// in CellValidating to map the displayed text back to a value.
        /// </summary>
        private AntennaPropertyItemList _antennaProperties = null;
        private AntennaChannelItemList _antennaChannels = null;

        /// <summary>
        /// Current sort direction of the calibration table; FillData resets it to ascending when a
        /// different antenna object is shown, and a click on column 0's header toggles it.
        /// </summary>
        private compMethod _sortingMethodFreq;

        /// <summary>
        /// Only the first valid ShowItem moves focus into the table grid; later calls leave focus
        /// where it is.
        /// </summary>
        private bool SelectTableGridAtStart = true;
        /// <summary>
        /// Minimum view size, recalculated by InitView, LocalizeView and FillData from the header
        /// grid, four table rows and the storage label.
        /// </summary>
        private Size _minViewSize = default(Size);
        #endregion

        #region private SmartPart and Presenter

        /// <summary>
        /// Text a table cell held when it was entered; ResetContent writes it back when a change is
        /// rejected or has no usable value.
        /// </summary>
        string _rememberContent = null;
        /// <summary>
        /// Created lazily by the Helper property.
        /// </summary>
        private CategoryHelper<Presenter<IAntennaView>, IAntennaView> _helper = null;

        private AntennaViewPresenter _presenter;

       

        #endregion

        #region designer fields

        private System.ComponentModel.IContainer components;
        private ItemHeaderGridView headerGrid;
        private System.Windows.Forms.Label errorText;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTableGrid;
        private System.Windows.Forms.ToolStripMenuItem addNewItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private ItemTableGridView tableGrid;
        private DevComponents.DotNetBar.LabelX _lblStorageName;
        private DevComponents.DotNetBar.PanelEx _mainLayoutPanel;

        #endregion

        #region public properties
      
        /// <summary>
        /// The CreateNew attribute lets ObjectBuilder inject a new presenter after construction;
        /// the setter links it back to this view, so _presenter is still null while the constructor
        /// runs.
        /// </summary>
        [CreateNew]
        public AntennaViewPresenter Presenter {
            set {
                _presenter = value;
                _presenter.View = this;
            }
        }

        #endregion
        /// <summary>
        /// Default Constructor
        /// </summary>
        public AntennaView() {
            // InitializeComponent must run first because InitView and the event registration work
            // on the controls it creates.
            InitializeComponent();

            // InitViews
            InitView();

            // initial, only once at startup;
            InitalRegisterEvents();
            // errorText and _mainLayoutPanel are both direct children of this control; bringing
            // the label to the front lets it cover the panel when shown.
            errorText.BringToFront();
            // The Delete-key handler is attached only here and is not part of Register/DeRegister,
            // so it stays attached while FillData swaps the other handlers.
            tableGrid.dataGridView1.KeyDown += new KeyEventHandler(dataGridView1_KeyDown_Antenna);
            errorText.VisibleChanged += new EventHandler(errorText_VisibleChanged);
            tableGrid.Select();
        }

        /// <summary>
        /// Only the change to visible matters: showing the error label disables the category edit
        /// buttons, and hiding it does not enable them again.
        /// </summary>
        void errorText_VisibleChanged(object sender, EventArgs e)
        {
            if (((Label)sender).Visible == false)
            {
                return;
            }

            Helper.DisableAllCategoryEditButtons();

        }

        #region private methods (views)

        /// <summary>
        /// Same as RegisterEvents but without the toolbar part, for the constructor, where the
        /// presenter is not yet available.
        /// </summary>
        private void InitalRegisterEvents() {
            RegisterHeaderEvents();
            RegisterTableEvents();
        }

        /// <summary>
        /// Called at the end of FillData, after the grids are filled, so that writing cell values
        /// there does not reach the presenter.
        /// </summary>
        private void RegisterEvents() {
            RegisterHeaderEvents();
            RegisterTableEvents();
            RegisterToolbarEvents();
        }

        /// <summary>
        /// Also detaches the toolbar through Helper.DeRegister, so ShowItem with an invalid antenna
        /// leaves the toolbar without this view's handlers.
        /// </summary>
        private void DeRegisterEvents() {
            DeRegisterHeaderEvents();
            DeRegisterTableEvents();
            DeRegisterToolbarEvents();
        }

        /// <summary>
        /// Removing with a fresh delegate works because delegates compare equal by target and
        /// method; removing a handler that is not attached does nothing.
        /// </summary>
        private void DeRegisterTableEvents() {
            tableGrid.dataGridView1.DoubleClick -= new EventHandler(dataGridView1_DoubleClick);
            tableGrid.dataGridView1.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);

            tableGrid.dataGridView1.ColumnHeaderMouseClick -= new DataGridViewCellMouseEventHandler(dataGridView1_ColumnHeaderMouseClick);
            tableGrid.dataGridView1.CellEnter -= new DataGridViewCellEventHandler(tableDataGridView1_CellEnter);
            tableGrid.dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(tableDataGridView1_CellValueChanged);
            tableGrid.dataGridView1.GotFocus -= new EventHandler(TableGrid_GotFocus);
            tableGrid.dataGridView1.KeyPress -= new KeyPressEventHandler(dataGridView1_KeyPress);
           
        }

        private void DeRegisterHeaderEvents() {
            headerGrid.dataGridView1.DataError -= new DataGridViewDataErrorEventHandler(dataGridView1_DataError);
            headerGrid.dataGridView1.CellValidating -= new DataGridViewCellValidatingEventHandler(dataGridView1_CellValidating);
            headerGrid.dataGridView1.CellValidated -= new DataGridViewCellEventHandler(dataGridView1_CellValidated);

            headerGrid.dataGridView1.GotFocus -= new EventHandler(HeaderGrid_GotFocus);
            headerGrid.dataGridView1.KeyPress -= new KeyPressEventHandler(dataGridView1_KeyPress);
        }

        private void RegisterTableEvents() {
            tableGrid.dataGridView1.DoubleClick += new EventHandler(dataGridView1_DoubleClick);
            tableGrid.dataGridView1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);
            tableGrid.dataGridView1.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dataGridView1_ColumnHeaderMouseClick);
            tableGrid.dataGridView1.CellEnter += new DataGridViewCellEventHandler(tableDataGridView1_CellEnter);
            tableGrid.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(tableDataGridView1_CellValueChanged);
            tableGrid.dataGridView1.GotFocus += new EventHandler(TableGrid_GotFocus);
            tableGrid.dataGridView1.KeyPress += new KeyPressEventHandler(dataGridView1_KeyPress);
        }

        /// <summary>
        /// Header-grid handlers: validation sends edits to the presenter, CellValidated refills the
        /// values, and CellFormatting shows the calibration date.
        /// </summary>
        private void RegisterHeaderEvents() {
            headerGrid.dataGridView1.CellValidating += new DataGridViewCellValidatingEventHandler(dataGridView1_CellValidating);
            headerGrid.dataGridView1.CellValidated += new DataGridViewCellEventHandler(dataGridView1_CellValidated);
            
            headerGrid.dataGridView1.CellFormatting += new DataGridViewCellFormattingEventHandler(dataGridView1_CellFormatting);
            
            headerGrid.dataGridView1.GotFocus += new EventHandler(HeaderGrid_GotFocus);
            headerGrid.dataGridView1.DataError += new DataGridViewDataErrorEventHandler(dataGridView1_DataError);
            headerGrid.dataGridView1.KeyPress += new KeyPressEventHandler(dataGridView1_KeyPress);
        }

        /// <summary>
        /// Refills the whole header from the antenna after each validated cell, so the value column
        /// shows what the model now holds rather than what was typed.
        /// </summary>
        void dataGridView1_CellValidated(object sender, DataGridViewCellEventArgs e) {
            if (_shownAntenna == null)
            {
                return; 
            }
            FillHeaderData(this._shownAntenna);
        }
       
        /// <summary>
        /// Marks the header grid as active and the table grid as inactive; TableGrid_GotFocus does
        /// the reverse.
        /// </summary>
        private void HeaderGrid_GotFocus(object sender, EventArgs e) {
            TableGridHelper.ShowTableAsActive(this.headerGrid.dataGridView1, true);
            TableGridHelper.ShowTableAsActive(this.tableGrid.dataGridView1, false);
        }

        private void TableGrid_GotFocus(object sender, EventArgs e) {
            TableGridHelper.ShowTableAsActive(this.headerGrid.dataGridView1, false);
            TableGridHelper.ShowTableAsActive(this.tableGrid.dataGridView1, true);
        }

        /// <summary>
        /// Editing controls are only created for cells being edited. When editing is not allowed,
        /// the edit is ended at once; otherwise the editing control gets the table's context menu,
        /// so add, edit and remove stay reachable while typing.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
            if (e.Control == null) {
                return;
            }

            if (!_presenter.IsEditAllowed()) {
                TableGridHelper.EndEdit(sender);
                return;
            }

            e.Control.ContextMenuStrip = contextMenuStripTableGrid;
        }

        /// <summary>
        /// Having this handler attached keeps the DataGridView's default error dialog from
        /// appearing, for example when a combo cell value is not in its list.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e) {
            e.Cancel = false;
        }

        /// <summary>
        /// For the calibration-date row, when the cell value parses as a date, shows
        /// _shownAntenna.CalibrationDate (not the cell value) in the long "D" pattern of the user's
        /// date format provider. Any other value is left unformatted.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            if (e.ColumnIndex != ColumnIndexValue) {
                return;
            }

            switch (e.RowIndex) {
                case RowIndexCalibrationDate: {
                        if (e.Value == null) {
                            return;
                        }
                        DateTime valueAsDateTime;
                        if (!DateTime.TryParse(e.Value.ToString(), out valueAsDateTime)) {
                            return;
                        }
                        e.Value = _shownAntenna.CalibrationDate.ToString("D", SRMUserSettings.Instance.SRMDateTimeFormatProvider);
                        e.FormattingApplied = true;
                        break;
                    }
                default: {
                        break;
                    }
            }
        }

        /// <summary>
        /// Any pending edit is ended first so a double-click does not leave a cell in edit mode
        /// behind the dialog.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e) {
            TableGridHelper.EndEdit(sender);
            if (!_presenter.IsEditAllowed()) {
                return;
            }

            EditEntryPoint();
        }

        /// <summary>
        /// The add dialog gets null as its first argument, where the edit dialog in EditEntryPoint
        /// passes the selected calibration point.
        /// </summary>
        private void ShowAntennaCalibrationPointViewAdd() {
            var editView = new AntennaCalibrationPointView.AntennaCalibrationPointViewAdd(null, _shownAntenna, _shownAntUnit);
            editView.ShowDialog();
        }

        /// <summary>
        /// Sends an edited header value to the presenter method for its row. A false result cancels
        /// the edit, shows errorMessage and reverts the cell. Header edits are not written into the
        /// cell model before the presenter accepts them; CellValidated then refills the header from
        /// the antenna.
        /// </summary>
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            if (e.ColumnIndex != ColumnIndexValue || !_presenter.IsEditAllowed()) {
                return;
            }

            var errorMessage = string.Empty;
            var validation = true;
            // Only the long-name change sets dr. Any result other than OK cancels the edit below
            // even when validation succeeded.
            var dr = DialogResult.OK;

            switch (e.RowIndex) {
                case RowIndexShortName: {
                        validation = _presenter.ChangeShortName(e.FormattedValue as string, out errorMessage);
                        break;
                    }
                case RowIndexLongName: {
                        validation = _presenter.ChangeLongName(e.FormattedValue as string, out errorMessage,out dr);
                        break;
                    }
                case RowIndexManufacturer: {
                        validation = _presenter.ChangeManufacturer(e.FormattedValue as string, out errorMessage);
                        break;
                    }
                case RowIndexDeviceName: {
                        validation = _presenter.ChangeDeviceName(e.FormattedValue as string, out errorMessage);
                        break;
                    }
                case RowIndexModelNumber: {
                        validation = _presenter.ChangeModelNumber(e.FormattedValue as string, out errorMessage);
                        break;
                    }
                case RowIndexSerialNumber: {
                        validation = _presenter.ChangeSerialNumber(e.FormattedValue as string, out errorMessage);
                        break;
                    }
                case RowIndexCalibrationDate: {
                        // Accepts the long and the short date pattern of the user's format
                        // provider. If neither matches, validation stays true and the presenter is
                        // not called. CellValidated then rewrites the cell from the unchanged
                        // antenna date.
                        var formats = new[] { "D", "d" };
                        DateTime calibrationDate;

                        var success = DateTime.TryParseExact(e.FormattedValue as string, formats,
                            SRMUserSettings.Instance.SRMDateTimeFormatProvider, DateTimeStyles.None,
                            out calibrationDate);
                        if (success) {
                            validation = _presenter.ChangeCalibrationDate(calibrationDate, out errorMessage);
                        }
                        break;
                    }
                case RowIndexMinimumFrequency: {
                        validation = _presenter.ChangeFrequencyMinimum(e.FormattedValue.ToString(), out errorMessage);
                        break;
                    }
                case RowIndexMaximumFrequency: {
                        validation = _presenter.ChangeFrequencyMaximum(e.FormattedValue.ToString(), out errorMessage);
                        break;
                    }
                case RowIndexProperty: {
                        // The combo shows localized text, so the formatted value is mapped back to
                        // the property value through the item list before reaching the presenter.
                        validation = _presenter.ChangeProperty(_antennaProperties.GetValueFromFormattedValue(e.FormattedValue.ToString()), out errorMessage);
                        break;
                    }
                case RowIndexMNOL: {
                        // InitHeader places a CustomMNOLUnitCell in this row; if another cell type
                        // is found, nothing is validated.
                        var cell = (headerGrid.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as CustomMNOLUnitCell);
                        if (cell == null) {
                            return;
                        }

                        // A null result means the cell has no value with a unit; the cell gets
                        // _rememberContent back and the edit goes no further.
                        if (cell.ExtractCellValueWithUnit() == null) {
                            // no unit, value is no unit used in the cell
                            // old value will be used
                            ResetContent(cell);
                            return;
                        }

                        var formattedValue = e.FormattedValue as string;
                        var valueAsString = string.Empty;

                        // The first letter or whitespace marks where the unit starts: for "2.5
                        // V/m" the match is at index 3, so "2.5" is parsed.
                        var expression = new System.Text.RegularExpressions.Regex(@"[A-Za-z\s]");
                        var match = expression.Match(formattedValue);

                        if (match.Success) {
                            //save value without unit
                            valueAsString = formattedValue.Substring(0, match.Index);
                        } else {
                            // must never happen
                            // but set value as fall back
                            valueAsString = formattedValue;
                        }

                        float value;
                        // float.TryParse uses the current culture, so the decimal separator must
                        // match that culture.
                        var success = float.TryParse(valueAsString, out value);
                        if (success) {
                            validation = _presenter.ChangeMNOL(value, out errorMessage);
                        } else {
                            errorMessage = LanguagePicker.Instance.GetValueForID("ID_WrongNumberFormat");
                        }
                        break;
                    }
                case RowIndexChannels: {
                        try {
                            // Any exception from mapping the text to a channel value or from the
                            // presenter counts as a rejected change.
                            validation = _presenter.ChangeChannels(_antennaChannels.GetValueFromFormattedValue(e.FormattedValue.ToString()), out errorMessage);
                        } catch (Exception) {
                            validation = false;
                        }

                        break;
                    }
                case RowIndexCoding:
                    {
                        validation = _presenter.ChangeCoding(e.FormattedValue.ToString(), out errorMessage);                        
                        break;
                    }

                default: {
                        break;
                    }
            }

            // A dialog answer other than OK from the long-name change reverts the cell without the
            // error dialog, unless validation also failed.
            if (dr != DialogResult.OK)
            {
                e.Cancel = true;
                headerGrid.dataGridView1.CancelEdit();
            }

            if (!validation) {
                e.Cancel = true;

                var errorDialog = new MessageBoxView(errorMessage, LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                errorDialog.ShowDialog();

                headerGrid.dataGridView1.CancelEdit();
            }
        }

        /// <summary>
        /// Only the column 0 header toggles the sort order. FillTableData reads _sortingMethodFreq
        /// when the presenter's refresh refills the table.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            switch (e.ColumnIndex) {
                case ColumnIndexID:
                    _sortingMethodFreq = TableGridHelper.ToggleSortMethod(_sortingMethodFreq);
                    _presenter.RefreshDataFilling();
                    break;
            }
        }

        /// <summary>
        /// Without edit rights all three entries are disabled. Otherwise Add is always enabled,
        /// Edit only with exactly one selected row, and Remove with at least one.
        /// </summary>
        private void contextMenuStripTableGrid_Opening(object sender, CancelEventArgs e) {
            if (!_presenter.IsEditAllowed()) {
                addNewItemToolStripMenuItem.Enabled = false;
                editItemToolStripMenuItem.Enabled = false;
                removeToolStripMenuItem.Enabled = false;

                return;
            }
            switch (tableGrid.dataGridView1.SelectedRows.Count) {
                case 0: {
                        /* This means nothing is selected hence only add is allowed */
                        addNewItemToolStripMenuItem.Enabled = true;
                        editItemToolStripMenuItem.Enabled = false;
                        removeToolStripMenuItem.Enabled = false;
                        break;
                    }
                case 1: {
                        addNewItemToolStripMenuItem.Enabled = true;
                        editItemToolStripMenuItem.Enabled = true;
                        removeToolStripMenuItem.Enabled = true;
                        break;
                    }
                default: {
                        addNewItemToolStripMenuItem.Enabled = true;
                        editItemToolStripMenuItem.Enabled = false;
                        removeToolStripMenuItem.Enabled = true;
                        break;
                    }
            }
        }

        private void addNewItemToolStripMenuItem_Click(object sender, EventArgs e) {
            ShowAntennaCalibrationPointViewAdd();
        }

        private void editItemToolStripMenuItem_Click(object sender, EventArgs e) {
            EditEntryPoint();
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteEntryPoint();
        }

        /// <summary>
        /// Stores the text a table cell held on entry, so tableDataGridView1_CellValueChanged can
        /// restore it through ResetContent.
        /// </summary>
        private void tableDataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e) {
            if (!_presenter.IsEditAllowed()) {
                return;
            }

            // there are only cells with a value (no button cells)
            if (tableGrid.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null) {
                _rememberContent = tableGrid.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            }
        }

        /// <summary>
        /// On Data cell changed.
        /// Each data cell triggers an antenna calibration change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tableDataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            // A negative row index is the column header row; it has no calibration point and is
            // skipped.
            if (e.RowIndex < 0 || !_presenter.IsEditAllowed()) {
                return;
            }

            var errorMessage = string.Empty;

            // FillTableData stores each row's calibration point in its Tag; rows without one, such
            // as spare rows, are ignored.
            var actCalibrationPoint = tableGrid.dataGridView1.Rows[e.RowIndex].Tag as IAntennaCalibrationPointEntry;
            if (actCalibrationPoint == null) {
                return;
            }

            bool validation;
            var cell = tableGrid.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // Column Frequency
            if (e.ColumnIndex == ColumnIndexFrequencyValue) {
                var freqCell = (cell as CustomCombinedSIUnitCell);
                if (freqCell == null) {
                    return;
                }
                
                // A null pair means the text holds no value with a unit; the cell gets
                // _rememberContent back and the presenter is not called.
                var freqPair = freqCell.ExtractCellValueWithUnit();
                if (freqPair == null) {
                    // no unit, value is no unit used in the cell
                    // old value will be used
                    ResetContent(freqCell);
                    return;
                }

                // If the text has a number but no unit, the unit the row currently displays for
                // this frequency is used instead.
                ICombinedSIUnit actFreqUnit = freqPair.Unit;
                if (freqPair.Unit == null) {
                    actFreqUnit = ShownEntryHelper.Instance.ShownFreqUnit(actCalibrationPoint.Frequency, actCalibrationPoint.FrequencyUnit);
                }

                validation = _presenter.ChangeCalibrationPointFrequency(
                       actCalibrationPoint, this._shownAntenna, freqPair.UnitValue, actFreqUnit, out errorMessage);
            } else if (e.ColumnIndex == ColumnIndexAntennaFactor) {
                var factorCell = (cell as CustomAntennaFactorUnitCell);
                if (factorCell == null) {
                    return;
                }

                var factorPair = factorCell.ExtractCellValueWithUnit();
                if (factorPair == null) {
                    // old value will be used
                    ResetContent(factorCell);
                    return;
                }

                // If no unit was typed, the point's stored AntennaFactorUnit is used. This may
                // differ from _shownAntUnit, the unit the column displays.
                IUnitAntennaFactor actFactorUnit = factorPair.Unit;
                if (factorPair.Unit == null) {
                    actFactorUnit = actCalibrationPoint.AntennaFactorUnit;
                }

                validation = _presenter.ChangeCalibrationPointCalibrationValue(
                       actCalibrationPoint, this._shownAntenna, factorPair.UnitValue, actFactorUnit, out errorMessage);

            } else {
                return;
            }

            // The error dialog appears only when the presenter supplied a message, but the cell is
            // reverted on every failure.
            if (!validation) {
                if (errorMessage != string.Empty) {
                    var errorDialog = new MessageBoxView(errorMessage, LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    errorDialog.ShowDialog();
                }

                ResetContent(cell);
            }
        }

        /// <summary>
        /// Works on both grids but only ever writes the text captured by the table's CellEnter
        /// handler.
        /// </summary>
        private void ResetContent(DataGridViewCell cell) {
            cell.Value = _rememberContent;
        }

        /// <summary>
        /// Lets the header grid fill its cell of the layout and repaints.
        /// </summary>
        public void AdjustView() {
            this.headerGrid.Dock = DockStyle.Fill;
            this.Invalidate();
        }

        /// <summary>
        /// Cells are built before the minimum size is measured; the table part is sized for four
        /// rows.
        /// </summary>
        private void InitView()
        {
            InitHeader();
            InitTable();
            InitErrorText();
            this._minViewSize = TableGridMinimumSizeHelper.GetMinimumViewSize(this.headerGrid.GetNeededSize(), this.tableGrid.GetNeededSize(4), this._lblStorageName.Height);
        }

        /// <summary>
        /// Overrides the designer's auto-size so the error label fills the control and centres its
        /// text.
        /// </summary>
        private void InitErrorText()
        {
            errorText.AutoSize = false;
            errorText.Dock = DockStyle.Fill;
            errorText.TextAlign = ContentAlignment.MiddleCenter;
            
        }

        /// <summary>
        /// The order of adding matters: the frequency column becomes index 0 and the antenna-factor
        /// column index 1, matching the column constants used by the handlers.
        /// </summary>
        private void InitTable()
        {
            var FrequencyColumn = new UnitTextBoxColumn<CustomCombinedSIUnitCell>();
            FrequencyColumn.Name = "Frequency";
            tableGrid.dataGridView1.Columns.Add(FrequencyColumn);

            var AntennaFactorColumn = new UnitTextBoxColumn<CustomAntennaFactorUnitCell>();
            AntennaFactorColumn.Name = "AntennaFactor";
            tableGrid.dataGridView1.Columns.Add(AntennaFactorColumn);

            // The antenna-factor column takes whatever width is left over.
            tableGrid.dataGridView1.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            TableGridHelper.ShowTableAsActive(this.tableGrid.dataGridView1, true);
        }
        /// <summary>
        /// Called from Constructor. Init Header grid (Left Table)
        /// </summary>
        private void InitHeader()
        {
            // Starts at 12 rows (RowIndexCoding), which leaves out the coding row; only a
            // JalvanorDirectionalAntenna gets the 13th row. In the constructor _shownAntenna is
            // still null, so this always yields 12 rows here.
            this.HeaderRowCount = RowIndexCoding; //> 13 with directional antenna

            // set default 
            if (this._shownAntenna != null)
            {
                if (this._shownAntenna.GetType() == typeof(JalvanorDirectionalAntenna))
                {
                    this.HeaderRowCount = 13;
                }
            }
            // Returns at once while _shownAntenna is null; FillHeaderData applies the limits once
            // an antenna is shown.
            SetMaxInputForCells();

            // The special cells replace default cells in the value column, so the rows must
            // already exist, which the HeaderRowCount assignment above ensures.
            InitChannelSelectionCell();

            InitPropertySelectionCell();

            InitCalibrationDateSelectionCell();

            // frequency min and max
            this.headerGrid.dataGridView1.Rows[RowIndexMinimumFrequency].Cells[ColumnIndexValue] = new CustomCombinedSIUnitCell();
            this.headerGrid.dataGridView1.Rows[RowIndexMaximumFrequency].Cells[ColumnIndexValue] = new CustomCombinedSIUnitCell();

            // dataGridView1_CellValidating casts this cell to CustomMNOLUnitCell, so this
            // replacement is required for MNOL edits to be validated.
            this.headerGrid.dataGridView1.Rows[RowIndexMNOL].Cells[ColumnIndexValue] = new CustomMNOLUnitCell();

            TableGridHelper.ShowTableAsActive(this.headerGrid.dataGridView1, false);
        }

        /// <summary>
        /// Limits typed length per text row to the antenna's own maximums. The combo, date, MNOL,
        /// channel and coding rows get no limit here.
        /// </summary>
        private void SetMaxInputForCells() {
            if (_shownAntenna == null) {
                return;
            }

            headerGrid.SetMaxInputLength(RowIndexLongName, ColumnIndexValue, _shownAntenna.MaxCharsForLongName);
            headerGrid.SetMaxInputLength(RowIndexShortName, ColumnIndexValue, _shownAntenna.MaxCharsForShortname);
            headerGrid.SetMaxInputLength(RowIndexManufacturer, ColumnIndexValue, _shownAntenna.MaxCharsForManufacturer);
            headerGrid.SetMaxInputLength(RowIndexDeviceName, ColumnIndexValue, _shownAntenna.MaxCharsForDeviceName);
            headerGrid.SetMaxInputLength(RowIndexModelNumber, ColumnIndexValue, _shownAntenna.MaxCharsForModel);
            headerGrid.SetMaxInputLength(RowIndexSerialNumber, ColumnIndexValue, _shownAntenna.MaxCharsForSerialNo);
            headerGrid.SetMaxInputLength(RowIndexMinimumFrequency, ColumnIndexValue, _shownAntenna.MaxCharsForFmin);
            headerGrid.SetMaxInputLength(RowIndexMaximumFrequency, ColumnIndexValue, _shownAntenna.MaxCharsForFmax);
        }

        /// <summary>
        /// The cell stores ChannelNo values and shows each item's ValueToDisplay. FillHeaderData
        /// writes antenna.Channels into it, so that value must appear among the items; otherwise
        /// the grid raises DataError.
        /// </summary>
        private void InitChannelSelectionCell() {
            _antennaChannels = new AntennaChannelItemList();

            var channelCell = new DataGridViewComboBoxCell();
            this.headerGrid.dataGridView1.Rows[RowIndexChannels].Cells[ColumnIndexValue] = channelCell;
            channelCell.ValueType = typeof(ChannelNo);
            channelCell.DisplayMember = "ValueToDisplay";
            channelCell.ValueMember = "Value";
            channelCell.DataSource = _antennaChannels.Items;
        }

        /// <summary>
        /// Same pattern as the channel cell, with FieldType values. CellValidating maps the chosen
        /// text back through _antennaProperties.
        /// </summary>
        private void InitPropertySelectionCell() {
            _antennaProperties = new AntennaPropertyItemList();

            var propertyCell = new DataGridViewComboBoxCell();
            this.headerGrid.dataGridView1.Rows[RowIndexProperty].Cells[ColumnIndexValue] = propertyCell;
            propertyCell.ValueType = typeof(FieldType);
            propertyCell.DisplayMember = "ValueToDisplay";
            propertyCell.ValueMember = "Value";
            propertyCell.DataSource = _antennaProperties.Items;
        }

        /// <summary>
        /// The calibration date row uses a calendar cell; its displayed text comes from
        /// dataGridView1_CellFormatting.
        /// </summary>
        private void InitCalibrationDateSelectionCell() {
            var calibrationDateCell = new CalendarCell();
            this.headerGrid.dataGridView1.Rows[RowIndexCalibrationDate].Cells[ColumnIndexValue] = calibrationDateCell;
        }
        /// <summary>
        /// Translation
        /// </summary>
        public void LocalizeView() {
            // All labels, captions and combo texts are set again, so the view can be localized
            // again after a language switch; the minimum size is then measured again because text
            // widths change.
            Text = LanguagePicker.Instance.GetValueForID("ID_AntennaText");

            LocalizeHeader();
            LocalizeTable();

            LocalizeTableGridContexMenu();
            LocalizeStorageInformation();
            LocalizeErrorText();
            this._minViewSize = TableGridMinimumSizeHelper.GetMinimumViewSize(this.headerGrid.GetNeededSize(), this.tableGrid.GetNeededSize(4), this._lblStorageName.Height);
            
        }

        /// <summary>
        /// With a presenter, the presenter provides the storage text; without one, the label is
        /// cleared.
        /// </summary>
        private void LocalizeStorageInformation() {
            if (_presenter != null) {
                _presenter.LocalizeStorageInformation();
                return;
            }

            SetStorageInformation(string.Empty);
        }

        private void LocalizeTableGridContexMenu() {
            addNewItemToolStripMenuItem.Text = (LanguagePicker.Instance.GetValueForID("ID_ContextAddNewItem"));
            editItemToolStripMenuItem.Text = (LanguagePicker.Instance.GetValueForID("ID_ContextEditItem"));
            removeToolStripMenuItem.Text = (LanguagePicker.Instance.GetValueForID("ID_ContextRemoveItem"));
        }

        private void LocalizeErrorText()
        {
            errorText.Text = LanguagePicker.Instance.GetValueForID("ID_NoSingleItem");
        }


        /// <summary>
        /// The factor column first gets the electric-factor caption;
        /// LocalizeFactorColumnAccordingToUnit replaces it once an antenna is shown.
        /// </summary>
        private void LocalizeTable() {
            tableGrid.Title = LanguagePicker.Instance.GetValueForID("ID_AntennaTableHeaderTitle");

            tableGrid.dataGridView1.Columns[ColumnIndexFrequencyValue].HeaderText = LanguagePicker.Instance.GetValueForID("ID_AntennaTableFrequency");
            tableGrid.dataGridView1.Columns[ColumnIndexAntennaFactor].HeaderText = LanguagePicker.Instance.GetValueForID("ID_AntennaTableElectricAntennaFactor");

            // switch to EFS header
            LocalizeFactorColumnAccordingToUnit(_shownAntUnit);
        }

        /// <summary>
        /// Picks the factor column caption from the displayed unit. Without a unit, it uses the
        /// first calibration point's unit, and with no points it shows the gain caption. For
        /// example, a null factor and a first point in UnitDezibelPerMeter gives the
        /// electric-factor caption. A unit of any other type leaves the caption empty.
        /// </summary>
        private void LocalizeFactorColumnAccordingToUnit(IUnitAntennaFactor factor) {
            string antennaFactorBoxCaption = string.Empty;
            if (_shownAntenna == null) {
                return;
            }

            if (factor == null) {
                // no point -> no unit -> gain factor caption
                if (this._shownAntenna.CalibrationPoints.Count > 0) {
                    if (this._shownAntenna.CalibrationPoints[0].AntennaFactorUnit.GetType() == typeof(UnitDezibelIsotropic)) {
                        antennaFactorBoxCaption = LanguagePicker.Instance.GetValueForID("ID_AntennaTableGainFactor");
                    } else if (this._shownAntenna.CalibrationPoints[0].AntennaFactorUnit.GetType() == typeof(UnitDezibelPerMeter)) {
                        antennaFactorBoxCaption = LanguagePicker.Instance.GetValueForID("ID_AntennaTableElectricAntennaFactor");
                    }
                } else {
                    antennaFactorBoxCaption = LanguagePicker.Instance.GetValueForID("ID_AntennaTableGainFactor");
                }
            } else {
                if (factor.GetType() == typeof(UnitDezibelIsotropic)) {
                    antennaFactorBoxCaption = LanguagePicker.Instance.GetValueForID("ID_AntennaTableGainFactor");
                } else if (factor.GetType() == typeof(UnitDezibelPerMeter)) {
                    antennaFactorBoxCaption = LanguagePicker.Instance.GetValueForID("ID_AntennaTableElectricAntennaFactor");
                }
            }
            tableGrid.dataGridView1.Columns[ColumnIndexAntennaFactor].HeaderText = antennaFactorBoxCaption;
        }

        private void LocalizeHeader()
        {
            // Labels go into column 0 of each header row; the generic calibration-date label is
            // written first so a directional antenna can override it below.
            headerGrid.Title = LanguagePicker.Instance.GetValueForID("ID_AntennaHeaderTitle");

            this.headerGrid.dataGridView1.Rows[RowIndexShortName].Cells[ColumnIndexFrequencyValue].Value = LanguagePicker.Instance.GetValueForID("ID_AntennaShortname");
            this.headerGrid.dataGridView1.Rows[RowIndexLongName].Cells[ColumnIndexFrequencyValue].Value = LanguagePicker.Instance.GetValueForID("ID_AntennaLongname");
            this.headerGrid.dataGridView1.Rows[RowIndexManufacturer].Cells[ColumnIndexFrequencyValue].Value = LanguagePicker.Instance.GetValueForID("ID_AntennaManufacturer");
            this.headerGrid.dataGridView1.Rows[RowIndexDeviceName].Cells[ColumnIndexFrequencyValue].Value = LanguagePicker.Instance.GetValueForID("ID_AntennaDeviceName");
            this.headerGrid.dataGridView1.Rows[RowIndexModelNumber].Cells[ColumnIndexFrequencyValue].Value = LanguagePicker.Instance.GetValueForID("ID_AntennaModel");
            this.headerGrid.dataGridView1.Rows[RowIndexSerialNumber].Cells[ColumnIndexFrequencyValue].Value = LanguagePicker.Instance.GetValueForID("ID_AntennaSerialNumber");

            this.headerGrid.dataGridView1.Rows[RowIndexMinimumFrequency].Cells[ColumnIndexFrequencyValue].Value = LanguagePicker.Instance.GetValueForID("ID_AntennaFrequencyMinimum");
            this.headerGrid.dataGridView1.Rows[RowIndexMaximumFrequency].Cells[ColumnIndexFrequencyValue].Value = LanguagePicker.Instance.GetValueForID("ID_AntennaFrequencyMaximum");
            this.headerGrid.dataGridView1.Rows[RowIndexProperty].Cells[ColumnIndexFrequencyValue].Value = LanguagePicker.Instance.GetValueForID("ID_AntennaProperty");

            this.headerGrid.dataGridView1.Rows[RowIndexMNOL].Cells[ColumnIndexFrequencyValue].Value = LanguagePicker.Instance.GetValueForID("ID_AntennaMnol");
            this.headerGrid.dataGridView1.Rows[RowIndexChannels].Cells[ColumnIndexFrequencyValue].Value = LanguagePicker.Instance.GetValueForID("ID_AntennaChannels");
            this.headerGrid.dataGridView1.Rows[RowIndexCalibrationDate].Cells[ColumnIndexFrequencyValue].Value = LanguagePicker.Instance.GetValueForID("ID_AntennaCalibrationDate");

            
            // set default             
            if (this._shownAntenna != null)
            {
                // For a JalvanorDirectionalAntenna the date row is labelled as a release date and
                // the added coding row gets its label. Any other antenna trims the grid back to 12
                // rows, removing a coding row left from an earlier antenna.
                if (this._shownAntenna.GetType() == typeof(JalvanorDirectionalAntenna))
                {
                    this.HeaderRowCount = 13;
                    // The HeaderRowCount setter swallows exceptions, so the row count is checked
                    // before indexing the coding row.
                    if (this.HeaderRowCount > RowIndexCoding)
                    {
                        this.headerGrid.dataGridView1.Rows[RowIndexCalibrationDate].Cells[ColumnIndexFrequencyValue].Value = LanguagePicker.Instance.GetValueForID("ID_ReleaseDate");
                        this.headerGrid.dataGridView1.Rows[RowIndexCoding].Cells[ColumnIndexFrequencyValue].Value = LanguagePicker.Instance.GetValueForID("ID_Coding");
                    }

                }
                else
                {
                    this.HeaderRowCount = RowIndexCoding; //> 13 with directional antenna                       
                }
            }

            

            // The combo item texts are localized too, so the displayed channel and property names
            // follow the language.
            _antennaChannels.LocalizeThis();
            _antennaProperties.LocalizeThis();
        }
        #endregion

        #region protected methods

        /// <summary>
        /// The presenter is told before base.OnLoad raises the Load event; _presenter must already
        /// be injected at this point.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            _presenter.OnViewReady();
            base.OnLoad(e);
        }

        #endregion

        #region public properties (workitem...)

    
        /// <summary>
        /// Gets the View work item.
        /// </summary>
        /// <value>The View work item.</value>
        public WorkItem ViewWorkItem {
            // Reads through _presenter, so it is only usable after injection.
            get { return _presenter.WorkItem; }
        }

        /// <summary>
        /// Created on first access with the presenter and both grids. A first access before the
        /// Presenter setter would store a null presenter in the helper for good.
        /// </summary>
        public CategoryHelper<Presenter<IAntennaView>, IAntennaView> Helper {
            get {
                return _helper ?? (_helper = new CategoryHelper<Presenter<IAntennaView>, IAntennaView>(
                    _presenter, this.headerGrid.dataGridView1, this.tableGrid.dataGridView1, null));
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// An antenna counts as valid only when it is non-null and IsDataValid. Otherwise the main
        /// panel is hidden, the error label shown, all handlers detached and pending edits
        /// cancelled. A null antenna keeps the label's current text, which starts as the localized
        /// "no single item" text.
        /// </summary>
        public void ShowItem(IAntenna antenna, IUnitAntennaFactor shownAntUnit)
        {
            if ((antenna == null) || !antenna.IsDataValid )
            {
                this._mainLayoutPanel.Visible = false;
            }
            else
            {
                this._mainLayoutPanel.Visible = true;
            }
            
            if (antenna != null && antenna.IsDataValid)
            {
                
                this.errorText.Visible = false;
                
            }
            else
            {
                this.errorText.Visible = true;
                
            }


            if (antenna != null && !antenna.IsDataValid)
            {
                this.errorText.Text = LanguagePicker.Instance.GetValueForID("ID_ConfigurationItemError");

            }

            if (antenna == null || !antenna.IsDataValid)
            {
                DeRegisterEvents();

                this.headerGrid.dataGridView1.CancelEdit();
                this.tableGrid.dataGridView1.CancelEdit();

                SetEditBackgroundColor(true);

                return;
            }

            // FillData sets _shownAntenna, so LocalizeHeader below sees the new antenna when it
            // decides on the coding row.
            FillData(antenna, shownAntUnit);
            if (SelectTableGridAtStart)
            {
                this.tableGrid.Select();
                this.tableGrid.dataGridView1.Select();
                SelectTableGridAtStart = false;
            }
            // Runs after filling so the header labels and the row count match the antenna type
            // just shown.
            LocalizeHeader();
        }


        /// <summary>
        /// Detaches all grid and toolbar handlers while cell values are written, so filling does
        /// not reach the presenter's change methods, then attaches them again. The sort order
        /// returns to ascending only when a different antenna object is passed; showing the same
        /// object keeps the user's choice.
        /// </summary>
        private void FillData(IAntenna antenna, IUnitAntennaFactor shownAntUnit) {
            var waitFormHelper = new WaitFormHelper(this.ParentForm);

            if (_shownAntenna != antenna) {
                _sortingMethodFreq = compMethod.SortAscending;
            }

            DeRegisterEvents();

            _shownAntenna = antenna;
            FillHeaderData(antenna);
            FillTableData(antenna, shownAntUnit);

            // Only the header value column becomes read-only; the table grid is guarded by the
            // IsEditAllowed checks in its handlers instead.
            if (_presenter.IsEditAllowed()) {
                SetColumnsReadOnlyMode(false);
                SetEditBackgroundColor(true);
            } else {
                SetColumnsReadOnlyMode(true);
                SetEditBackgroundColor(false);
            }
            

            TableGridHelper.GetTableGridMinimumSizeForSingleTableGrid(tableGrid);
            this._minViewSize = TableGridMinimumSizeHelper.GetMinimumViewSize(this.headerGrid.GetNeededSize(), this.tableGrid.GetNeededSize(4), this._lblStorageName.Height);

            RegisterEvents();

            waitFormHelper.WaitFormClose();
        }

        /// <summary>
        /// Light grey 247 marks editable and darker grey 224 marks read-only, for both this control
        /// and the table columns' default cell style.
        /// </summary>
        private void SetEditBackgroundColor(bool IsEditAllowed) {
            if (IsEditAllowed) {
                BackColor = Color.FromArgb(247, 247, 247);
                foreach (DataGridViewColumn column in tableGrid.dataGridView1.Columns) {
                    column.DefaultCellStyle.BackColor = Color.FromArgb(247, 247, 247);
                }

            } else {
                BackColor = Color.FromArgb(224, 224, 224);
                foreach (DataGridViewColumn column in tableGrid.dataGridView1.Columns) {
                    column.DefaultCellStyle.BackColor = Color.FromArgb(224, 224, 224);
                }
            }
        }

        /// <summary>
        /// Only the header grid's value column is affected; the label column keeps its own
        /// read-only setting.
        /// </summary>
        private void SetColumnsReadOnlyMode(bool isReadOnly) {
            headerGrid.dataGridView1.Columns[ColumnIndexValue].ReadOnly = isReadOnly;
        }

        /// <summary>
        /// Rewrites the calibration table from the antenna: cancels any pending edit, resizes the
        /// rows to the number of points, sorts a copy of the points and fills one row per point.
        /// Each cell holds "value unit" separated by one space, which
        /// GetItemTableGridViewForClipboard relies on when splitting.
        /// </summary>
        private void FillTableData(IAntenna antenna, IUnitAntennaFactor shownAntUnit) {
            if (antenna == null) {
                return;
            }
            this.tableGrid.dataGridView1.CancelEdit();
            this.tableGrid.dataGridView1.EndEdit();

            // Stored before filling so the caption chosen below and later edit dialogs use the
            // unit being displayed.
            _shownAntUnit = shownAntUnit;

            CorrectTableViewEntries(antenna);

            int highRow = 0;
            var list = new List<IAntennaCalibrationPointEntry>();

            foreach (var itm in antenna.CalibrationPoints) {
                list.Add(itm);
            }

            // A sort value other than ascending or descending keeps the antenna's own point order.
            switch (_sortingMethodFreq) {
                case compMethod.SortAscending: {
                        list.Sort(FrequencyPointComparer<IFrequencyPointEntry>.CompareIFrequencyPoints);
                        break;
                    }
                case compMethod.SortDescending: {
                        list.Sort(FrequencyPointComparer<IFrequencyPointEntry>.CompareIFrequencyPointsDescending);
                        break;
                    }
            }

            LocalizeFactorColumnAccordingToUnit(_shownAntUnit);

            foreach (var itm in list) {
                this.tableGrid.dataGridView1.Rows[highRow].Tag = itm;

                // The row Tag carries the calibration point, which
                // tableDataGridView1_CellValueChanged, EditEntryPoint and DeleteEntryPoint read
                // back.
                this.tableGrid.dataGridView1.Rows[highRow].Cells[0].Value = ShownEntryHelper.Instance.ShownFreqValue(itm.Frequency, itm.FrequencyUnit) + " " + ShownEntryHelper.Instance.ShownFreqUnit(itm.Frequency, itm.FrequencyUnit);
                // The antenna factor is converted from the point's own unit into shownAntUnit, and
                // the text ends with that unit.
                this.tableGrid.dataGridView1.Rows[highRow].Cells[1].Value = ShownEntryHelper.Instance.ShownAntennaFactorValue(itm.Frequency, itm.FrequencyUnit, itm.CalValue, itm.AntennaFactorUnit, shownAntUnit) + " " + shownAntUnit;

                highRow++;
            }
        }

        /// <summary>
        /// Resizes the table grid to exactly one row per calibration point before FillTableData
        /// writes the rows.
        /// </summary>
        private void CorrectTableViewEntries(IAntenna antenna) {
            int wishedRowCount = antenna.CalibrationPoints.Count;
            TableGridHelper.CorrectTableViewEntries(wishedRowCount, this.tableGrid.dataGridView1);
        }

        /// <summary>
        /// Writes the antenna's values into column 1 of the header rows; a null antenna leaves the
        /// grid as it is. Pending edits are cancelled first so an open editor does not overwrite
        /// the new values.
        /// </summary>
        private void FillHeaderData(IAntenna antenna)
        {
            if (antenna == null)
            {
                return;
            }
            this.headerGrid.dataGridView1.CancelEdit();
            this.headerGrid.dataGridView1.EndEdit();
            SetMaxInputForCells();

            this.headerGrid.dataGridView1.Rows[RowIndexShortName].Cells[ColumnIndexValue].Value = antenna.ShortName;
            this.headerGrid.dataGridView1.Rows[RowIndexLongName].Cells[ColumnIndexValue].Value = antenna.LongName;

            this.headerGrid.dataGridView1.Rows[RowIndexManufacturer].Cells[ColumnIndexValue].Value = antenna.Manufacturer;
            this.headerGrid.dataGridView1.Rows[RowIndexDeviceName].Cells[ColumnIndexValue].Value = antenna.DeviceName;
            this.headerGrid.dataGridView1.Rows[RowIndexModelNumber].Cells[ColumnIndexValue].Value = antenna.TypeNumber;
            this.headerGrid.dataGridView1.Rows[RowIndexSerialNumber].Cells[ColumnIndexValue].Value = antenna.SerialNumber;
            // The cell gets a DateTime, and dataGridView1_CellFormatting supplies the displayed
            // text.
            this.headerGrid.dataGridView1.Rows[RowIndexCalibrationDate].Cells[ColumnIndexValue].Value = antenna.CalibrationDate;

            this.headerGrid.dataGridView1.Rows[RowIndexMinimumFrequency].Cells[ColumnIndexValue].Value = antenna.FrequencyMinimumString;
            this.headerGrid.dataGridView1.Rows[RowIndexMaximumFrequency].Cells[ColumnIndexValue].Value = antenna.FrequencyMaximumString;
            ((DataGridViewComboBoxCell)(this.headerGrid.dataGridView1.Rows[RowIndexProperty].Cells[ColumnIndexValue])).Value = antenna.Property;

            // MNOL is written as value, space and the volt-per-metre unit text, the form the
            // CustomMNOLUnitCell parses back in CellValidating.
            this.headerGrid.dataGridView1.Rows[RowIndexMNOL].Cells[ColumnIndexValue].Value = antenna.MNOL + " " + UnitFlyweightFactory.Instance.GetLevelUnit(Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitKeys.VoltPerMeter);
            this.headerGrid.dataGridView1.Rows[RowIndexChannels].Cells[ColumnIndexValue].Value = antenna.Channels;

            // The exact type check means a subclass of JalvanorDirectionalAntenna is treated like
            // any other antenna and loses the coding row.
            if (antenna.GetType() == typeof(JalvanorDirectionalAntenna))
            {
                this.HeaderRowCount = 13;
                if (this.HeaderRowCount > RowIndexCoding)
                {
                    this.headerGrid.dataGridView1.Rows[RowIndexCoding].Cells[ColumnIndexValue].Value = antenna.Coding;
                }
                
            }
            else
            {
                this.HeaderRowCount = RowIndexCoding;
            }
            // The header grid's minimum size follows its row count, which the coding row changes
            // between 12 and 13 rows.
            var minViewSize = this.headerGrid.GetNeededSize();
            this.headerGrid.MinimumSize = minViewSize;
        }

        /// <summary>
        /// Builds two clipboard tables, the header grid and the calibration points, in that order,
        /// with their grid titles as names.
        /// </summary>
        public CopyToClipboardData GetClipboardData()
        {
            CopyToClipboardData data = new CopyToClipboardData();

            CopyToClipboardDataTable headerInfoTable = CopyToClipboardTableCreator.CreateTable(this.headerGrid.Title, this.headerGrid.dataGridView1,false);

            data.Tables.Add(headerInfoTable);

            CopyToClipboardDataTable itemTable = CopyToClipboardTableCreator.CreateTable(this.tableGrid.Title, GetItemTableGridViewForClipboard(), true);

            data.Tables.Add(itemTable);

            return data;
            
        }

        /// <summary>
        /// Builds a four-column copy of the table with value and unit in separate columns, by
        /// splitting each "value unit" cell at spaces. For example, "100 MHz" gives "100" and
        /// "MHz". If a cell is null or has no space, the exception is caught and the displayed
        /// table grid itself is returned.
        /// </summary>
        private DataGridView GetItemTableGridViewForClipboard()
        {
            ItemTableGridView clipboardTable = new ItemTableGridView();
            int valueIndex = 0;
            int unitIndex = 1;
            int valueIndex1 = 2;
            int unitIndex1 = 3;

            try
            {
                // Unit columns are headed with the localized unit label followed by the column
                // title in square brackets.
                string unitValue = LanguagePicker.Instance.GetValueForID("ID_UnitValueUnit") + "[";
                clipboardTable.dataGridView1.Columns.Add("", tableGrid.dataGridView1.Columns[0].HeaderText);
                clipboardTable.dataGridView1.Columns.Add("", unitValue + tableGrid.dataGridView1.Columns[0].HeaderText + "]");
                clipboardTable.dataGridView1.Columns.Add("", tableGrid.dataGridView1.Columns[1].HeaderText);
                clipboardTable.dataGridView1.Columns.Add("", unitValue + tableGrid.dataGridView1.Columns[1].HeaderText + "]");

                if (this.tableGrid.dataGridView1.Rows.Count > 0)
                {
                    // One row is added for each row of the source table before the cells are
                    // copied.
                    clipboardTable.dataGridView1.Rows.Add(this.tableGrid.dataGridView1.Rows.Count);
                    for (int i = 0; i < this.tableGrid.dataGridView1.Rows.Count; i++)
                    {
                        string values = tableGrid.dataGridView1[0, i].Value.ToString();
                        string[] splitValues = values.Split(' ');
                        clipboardTable.dataGridView1.Rows[i].Cells[valueIndex].Value = splitValues[0];
                        clipboardTable.dataGridView1.Rows[i].Cells[unitIndex].Value = splitValues[1];

                        values = tableGrid.dataGridView1[1, i].Value.ToString();
                        splitValues = values.Split(' ');
                        clipboardTable.dataGridView1.Rows[i].Cells[valueIndex1].Value = splitValues[0];
                        clipboardTable.dataGridView1.Rows[i].Cells[unitIndex1].Value = splitValues[1];
                    }
                }

            }
            catch (Exception)
            {
                return tableGrid.dataGridView1;
                
            }

            return clipboardTable.dataGridView1;
        
        }

        /// <summary>
        /// Attaching toolbar events is left to the CategoryHelper.
        /// </summary>
        public void RegisterToolbarEvents() {
            Helper.Register();
        }

        public void DeRegisterToolbarEvents() {
            Helper.DeRegister();
        }
        #endregion

        #region Update Toolbar

        /// <summary>
        /// Called by the presenter and by LocalizeStorageInformation to show where the antenna is
        /// stored.
        /// </summary>
        public void SetStorageInformation(string storageName) {
            this._lblStorageName.Text = storageName;
        }

        #endregion

        #region "Edit calibration point"

        /// <summary>
        /// Any exception from the add dialog is logged instead of propagating.
        /// </summary>
        public void AddNewEntryPoint() {
            try {
                ShowAntennaCalibrationPointViewAdd();
            } catch (Exception e) {
                Logger.WriteException(e);
            }
        }

        /// <summary>
        /// With no row selected the add dialog opens; with exactly one selected, the edit dialog
        /// gets that row's calibration point; with several selected nothing happens.
        /// </summary>
        public void EditEntryPoint() {
            switch (tableGrid.dataGridView1.SelectedRows.Count) {
                case 0: {
                        ShowAntennaCalibrationPointViewAdd();
                        break;
                    }
                case 1: {
                        var editView = new AntennaCalibrationPointViewEdit.AntennaCalibrationPointViewEdit((tableGrid.dataGridView1.SelectedRows[0].Tag as IAntennaCalibrationPointEntry), this._shownAntenna, this._shownAntUnit);
                        editView.ShowDialog();
                        break;
                    }
            }
        }

        /// <summary>
        /// Collects the calibration points of all selected rows and removes them through the
        /// presenter after confirmation, with a progress window advancing one step per point.
        /// highestSelected ends as the index of the last row enumerated, and the selection is moved
        /// there afterwards. Any dialog result other than Cancel confirms.
        /// </summary>
        public void DeleteEntryPoint() {
            int highestSelected = 0;
            if (tableGrid.dataGridView1.SelectedRows.Count > 0) {
                List<IAntennaCalibrationPointEntry> rList = new List<IAntennaCalibrationPointEntry>();

                foreach (DataGridViewRow row in tableGrid.dataGridView1.SelectedRows) {
                    rList.Add(row.Tag as IAntennaCalibrationPointEntry);
                    highestSelected = row.Index;
                }

                var caption = string.Empty;
                // The plural message is prefixed with the count, e.g. three rows give "3 "
                // followed by the two localized texts.
                if (rList.Count > 1) {
                    caption = rList.Count + " " + LanguagePicker.Instance.GetValueForID("ID_ItemsRemoveMessage") + " " + LanguagePicker.Instance.GetValueForID("ID_RemoveItemsConfirmationMessage");
                } else {
                    caption = LanguagePicker.Instance.GetValueForID("ID_ItemRemoveMessage") + " " + LanguagePicker.Instance.GetValueForID("ID_RemoveItemConfirmationMessage");
                }

                var messageBox = new MessageBoxView(caption, LanguagePicker.Instance.GetValueForID("ID_RemoveItemsTitle"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (messageBox.ShowDialog() != DialogResult.Cancel) {
                    Cursor.Current = Cursors.WaitCursor;
                    var da = new DeleteItemsAnimationView.DeleteItemsAnimationViewForm(rList.Count);
                    da.Show();

                    foreach (var itm in rList) {
                        _presenter.RemoveAntennaCalibrationPointEntry(itm);

                        da.PerformStep();
                    }

                    TableGridHelper.SetSelectionRow(highestSelected, tableGrid.dataGridView1);

                    da.Close();

                    Cursor.Current = Cursors.Arrow;
                }
            }
        }
        #endregion

        #region public methods (IScrollbarInfo)

        /// <summary>
        /// The table width comes from the helper and its height from four rows; both are combined
        /// with the header grid and the storage label.
        /// </summary>
        public Size GetMinScrollSize() {
            var returnSize = TableGridHelper.GetTableGridMinimumSizeForSingleTableGrid(this.tableGrid);
            returnSize.Height = this.tableGrid.GetNeededSize(4).Height;
            return TableGridMinimumSizeHelper.GetMinimumViewSize(this.headerGrid.GetNeededSize(), returnSize, this._lblStorageName.Height);
        }

        #endregion

        /// <summary>
        /// Delete removes the selected calibration points, but only when editing is allowed; the
        /// confirmation dialog still appears.
        /// </summary>
        private void dataGridView1_KeyDown_Antenna(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Delete) && (_presenter.IsEditAllowed()))
            {
                DeleteEntryPoint();
            }
           
        }

        /// <summary>
        /// The helper is only told about visibility changes while the presenter is active.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!_presenter.IsActive)
            {
                return;
            }
            this.Helper.VisibleChanged();
        }

        /// <summary>
        /// Ends edit mode in both grids through TableGridHelper.
        /// </summary>
        public void EndEditMode()
        {
            TableGridHelper.EndEditModeForTables(this.headerGrid, this.tableGrid);
        }

        public bool IsClipboardDataAvailable
        {
            get
            {
                return ProvideCopyToClipboardDataHelper.ClipboardDataAvailable(this.headerGrid.dataGridView1, this.tableGrid.dataGridView1);
            }
        }

        /// <summary>
        /// Ctrl+C arrives in KeyPress as control character 3 and copies both tables to the
        /// clipboard; any other key is ignored.
        /// </summary>
        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c=e.KeyChar;
            switch (c)
            {
                case (char)3:
                    CopyToClipboardManager.CopyDataToClipboard(this);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Applies the presenter's current edit permission to the read-only state and colours in
        /// the same way FillData does, without refilling the grids.
        /// </summary>
        public void checkEditable()
        {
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
        }

        /// <summary>
        /// Reads and sets the header grid's row count. Setting it removes rows from the end or
        /// appends empty rows: going from 13 to 12 removes the coding row, and going from 12 to 13
        /// appends one default row. Exceptions are swallowed, so the count may remain unchanged.
        /// </summary>
        private int HeaderRowCount {
            get{
                return this.headerGrid.dataGridView1.Rows.Count;              
            }
            set{
                try
                { 
                if (this.headerGrid.dataGridView1.Rows.Count != value)
                    {
                        while (this.headerGrid.dataGridView1.Rows.Count > value)
                        {
                            this.headerGrid.dataGridView1.Rows.RemoveAt(this.headerGrid.dataGridView1.Rows.Count - 1);
                        }
                        if (this.headerGrid.dataGridView1.Rows.Count < value)
                        {
                            this.headerGrid.dataGridView1.Rows.Add(value - this.headerGrid.dataGridView1.Rows.Count);
                        }
                    }
                }
                catch (Exception)
                {                 
                }
            }
         
        }
        /// <summary>
        /// Lays out a 3 by 5 table with 20-pixel margin rows and columns: header grid at row 1,
        /// storage label at row 2 and table grid at row 3, all inside _mainLayoutPanel, which
        /// shares this control with errorText.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.errorText = new System.Windows.Forms.Label();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.headerGrid = new Jalvanor.SRM3006.Configuration.ItemHeaderGridView();
            this.tableGrid = new Jalvanor.SRM3006.Configuration.ItemTableGridView();
            this.contextMenuStripTableGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addNewItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._lblStorageName = new DevComponents.DotNetBar.LabelX();
            this._mainLayoutPanel = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel.SuspendLayout();
            this.contextMenuStripTableGrid.SuspendLayout();
            this._mainLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorText
            // 
            this.errorText.AutoSize = true;
            this.errorText.Location = new System.Drawing.Point(72, 139);
            this.errorText.Name = "errorText";
            this.errorText.Size = new System.Drawing.Size(35, 13);
            this.errorText.TabIndex = 2;
            this.errorText.Text = "label1";

            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Controls.Add(this.headerGrid, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.tableGrid, 1, 3);
            this.tableLayoutPanel.Controls.Add(this._lblStorageName, 1, 2);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 5;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(476, 181);
            this.tableLayoutPanel.TabIndex = 3;
            // 
            // headerGrid
            // 
            this.headerGrid.AutoSize = true;
            this.headerGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.headerGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerGrid.Location = new System.Drawing.Point(23, 23);
            this.headerGrid.Name = "headerGrid";
            this.headerGrid.Size = new System.Drawing.Size(430, 19);
            this.headerGrid.TabIndex = 0;
            this.headerGrid.Title = "title";
            // 
            // tableGrid
            // 
            this.tableGrid.AutoSize = true;
            this.tableGrid.ContextMenuStrip = this.contextMenuStripTableGrid;
            this.tableGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableGrid.Location = new System.Drawing.Point(23, 78);
            this.tableGrid.Name = "tableGrid";
            this.tableGrid.Size = new System.Drawing.Size(430, 19);
            this.tableGrid.TabIndex = 1;
            this.tableGrid.Title = "title";
            // 
            // contextMenuStripTableGrid
            // 
            this.contextMenuStripTableGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewItemToolStripMenuItem,
            this.editItemToolStripMenuItem,
            this.removeToolStripMenuItem});
            this.contextMenuStripTableGrid.Name = "contextMenuStripTableGrid";
            this.contextMenuStripTableGrid.Size = new System.Drawing.Size(148, 70);
            this.contextMenuStripTableGrid.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripTableGrid_Opening);
            // 
            // addNewItemToolStripMenuItem
            // 
            this.addNewItemToolStripMenuItem.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.add_category;
            this.addNewItemToolStripMenuItem.Name = "addNewItemToolStripMenuItem";
            this.addNewItemToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.addNewItemToolStripMenuItem.Text = "AddNewItem";
            this.addNewItemToolStripMenuItem.Click += new System.EventHandler(this.addNewItemToolStripMenuItem_Click);
            // 
            // editItemToolStripMenuItem
            // 
            this.editItemToolStripMenuItem.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.edit_entrance_in_conf_lib;
            this.editItemToolStripMenuItem.Name = "editItemToolStripMenuItem";
            this.editItemToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.editItemToolStripMenuItem.Text = "Edit Item";
            this.editItemToolStripMenuItem.Click += new System.EventHandler(this.editItemToolStripMenuItem_Click);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.delete_object;
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // _lblStorageName
            // 
            this._lblStorageName.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this._lblStorageName.BackgroundStyle.Class = "";
            this._lblStorageName.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblStorageName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblStorageName.ForeColor = System.Drawing.SystemColors.GrayText;
            this._lblStorageName.Location = new System.Drawing.Point(23, 48);
            this._lblStorageName.Name = "_lblStorageName";
            this._lblStorageName.Size = new System.Drawing.Size(430, 24);
            this._lblStorageName.TabIndex = 2;
            this._lblStorageName.Text = "Stored in Library or Configuration";
            this._lblStorageName.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // _mainLayoutPanel
            // 
            this._mainLayoutPanel.CanvasColor = System.Drawing.Color.Transparent;
            this._mainLayoutPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._mainLayoutPanel.Controls.Add(this.tableLayoutPanel);
            this._mainLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._mainLayoutPanel.Name = "_mainLayoutPanel";
            this._mainLayoutPanel.Size = new System.Drawing.Size(476, 181);
            // 
            // 
            // 
            this._mainLayoutPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._mainLayoutPanel.Style.BackColor1.Alpha = ((byte)(0));
            this._mainLayoutPanel.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this._mainLayoutPanel.Style.BackColor2.Alpha = ((byte)(0));
            this._mainLayoutPanel.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this._mainLayoutPanel.Style.BorderColor.Alpha = ((byte)(0));
            this._mainLayoutPanel.Style.BorderColor.Color = System.Drawing.Color.Transparent;
            this._mainLayoutPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._mainLayoutPanel.Style.GradientAngle = 90;
            this._mainLayoutPanel.TabIndex = 4;
            // 
            // AntennaView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.Controls.Add(this._mainLayoutPanel);
            this.Controls.Add(this.errorText);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AntennaView";
            this.Size = new System.Drawing.Size(476, 181);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.contextMenuStripTableGrid.ResumeLayout(false);
            this._mainLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Removes this view from the presenter's work item and disposes the presenter along with
        /// the designer components.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (_presenter != null && _presenter.WorkItem != null) {
                    _presenter.WorkItem.Items.Remove(this);
                }
                if (_presenter != null)
                {
                    _presenter.Dispose();
                }
                if (components != null) {
                    components.Dispose();
                }

            }

            base.Dispose(disposing);
        }
    }
}
