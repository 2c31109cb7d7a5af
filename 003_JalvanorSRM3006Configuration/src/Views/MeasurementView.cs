/*
 * Shows one measurement routine in two grids. The one-row header grid holds its long name, and the
 * six-column table grid has one row per setup sequence entry, with the entry kept in the row's
 * Tag. ShowItem either shows the error label or calls FillData, which unhooks the grid events,
 * fills both grids from the routine and hooks them again, so filling never reaches the presenter.
 * Table edits pass through CellEnter (which remembers the old value), CellValueChanged and
 * RowLeave to presenter methods; a refused change shows the presenter's message and writes the
 * remembered value back. Adding, editing, removing and moving entries start from the context menu,
 * a double click or the Delete key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;
using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewCellImplementations;
using Jalvanor.SRM3006.Windows.Forms.SRMInterchange;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using SRMInterchange;
using Jalvanor.SRM3006.Configuration.GridHelper;
using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine;

namespace Jalvanor.SRM3006.Configuration.Views
{
    [SmartPart]
    public partial class MeasurementView : UserControl, IMeasurementView, IRegisterToolbarEvents, IProvideCopyToClipboardData, IScrollbarMinSizeInfo
    {
        #region Constants

        /// <summary>
        /// Table column positions. They must match the order in which InitTable adds the columns:
        /// setup combo, storing condition combo, masked time, runs, automatic step combo, text.
        /// Every handler indexes cells through these constants, so reordering the Columns.Add calls
        /// without changing them sends values to the wrong presenter method.
        /// </summary>
        private const int ColumnIndexSetupName = 0;
        private const int ColumnIndexStoringCondition = 1;
        private const int ColumnIndexTime = 2;
        private const int ColumnIndexRuns = 3;
        private const int ColumnIndexAutomatic = 4;
        private const int ColumnIndexText = 5;
        /// <summary>
        /// Header grid layout: one row, the long name. ColumnIndexID is the label column and
        /// ColumnIndexValue the editable column. Both are header grid indexes, so ColumnIndexID
        /// sharing the value 0 with ColumnIndexSetupName has no effect across the two grids.
        /// </summary>
        private const int NumberHeaderRows = 1;
        private const int RowIndexLongName = 0;
        private const int ColumnIndexID = 0;
        private const int ColumnIndexValue = 1;

        #endregion

        /// <summary>
        /// Routine whose data fills the grids. FillData sets it before filling, because
        /// FillSetupCell builds the setup name lists from it. LocalizeTable refills the table from
        /// it when the language changes.
        /// </summary>
        private IMeasurementRoutine _shownMeasurementRoutine;
        /// <summary>
        /// Injected through the Presenter property in the designer part. OnLoad, the handlers and
        /// ViewWorkItem use it directly, so it must be set before the control loads or the user
        /// edits anything.
        /// </summary>
        private MeasurementViewPresenter _presenter;
        private CategoryHelper<Presenter<IMeasurementView>, IMeasurementView> _helper;
        /// <summary>
        /// Built on first access from the presenter set at that moment and the inner grids of both
        /// grid controls. A later change of _presenter does not reach a helper that was already
        /// created, so the first access has to come after injection.
        /// </summary>
        public CategoryHelper<Presenter<IMeasurementView>, IMeasurementView> Helper
        {
            get
            {
                if (_helper == null)
                {
                    _helper = new CategoryHelper<Presenter<IMeasurementView>, IMeasurementView>(_presenter, headerGrid.dataGridView1, tableGrid.dataGridView1, null);
                }
                return _helper;
            }
        }

        public MeasurementView()
        {
            // Must run first, because every following line reaches into headerGrid, tableGrid or
            // errorText, which InitializeComponent creates.
            InitializeComponent();
            // The Delete key removes the selected entries after confirmation. This handler is
            // attached once here and is not part of the register and deregister pairs, so it stays
            // active while a refill has the other handlers removed.
            tableGrid.dataGridView1.KeyDown += dataGridView1_KeyDown;
            // When the error label turns visible, meaning no routine is shown, the toolbar
            // category edit buttons are disabled through the helper.
            errorText.VisibleChanged += new EventHandler(errorText_VisibleChanged);
            // The columns and the header row are built before any edit handler is attached, so
            // building them does not call into the presenter.
            InitView();
            // Hooks only the header and table events. The toolbar events are added later by
            // RegisterEvents, once FillData has shown a routine.
            InitialRegisterEvents();
        }

        /// <summary>
        /// Screen position captured when the context menu opens or on a double click. Move up and
        /// down map it back to a row, so they act on the row under the mouse rather than the
        /// current cell.
        /// </summary>
        private Point _cursorBeforecontextMenuOpened = new Point(0, 0);

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteEntryPoint();
            }
        }

        private void errorText_VisibleChanged(object sender, EventArgs e)
        {
            // Only the change to visible matters. Hiding the label leaves the edit buttons in
            // whatever state the helper last set.
            if (!errorText.Visible)
            {
                return;
            }
            Helper.DisableAllCategoryEditButtons();
        }

        /// <summary>
        /// necessary  to be able to handle clipboard events without toolbar
        /// </summary>
        private void InitialRegisterEvents()
        {
            RegisterHeaderEvents();
            RegisterTableEvents();
        }

        /// <summary>
        /// Called at the end of FillData. It puts back the header and table handlers that
        /// DeRegisterEvents removed, and also the toolbar events.
        /// </summary>
        private void RegisterEvents()
        {
            RegisterHeaderEvents();
            RegisterTableEvents();
            RegisterToolbarEvents();
        }

        /// <summary>
        /// Called before grid contents are rewritten and when ShowItem gets no routine. While these
        /// handlers are off, values written into cells do not reach the presenter.
        /// </summary>
        private void DeRegisterEvents()
        {
            DeRegisterHeaderEvents();
            DeRegisterTableEvents();
            DeRegisterToolbarEvents();
        }

        private void DeRegisterHeaderEvents()
        {
            headerGrid.dataGridView1.DataError -= headerGrid_DataError;
            headerGrid.dataGridView1.CellValidating -= headerGrid_CellValidating;
            headerGrid.dataGridView1.GotFocus -= HeaderGrid_GotFocus;
            headerGrid.dataGridView1.KeyPress -= dataGridView1_KeyPress;
        }

        private void RegisterHeaderEvents()
        {
            headerGrid.dataGridView1.DataError += headerGrid_DataError;
            headerGrid.dataGridView1.CellValidating += headerGrid_CellValidating;
            headerGrid.dataGridView1.GotFocus += HeaderGrid_GotFocus;
            headerGrid.dataGridView1.KeyPress += dataGridView1_KeyPress;
        }

        private void RegisterTableEvents()
        {
            tableGrid.dataGridView1.DoubleClick += tableGrid_DoubleClick;
            tableGrid.dataGridView1.EditingControlShowing += tableGrid_EditingControlShowing;
            tableGrid.dataGridView1.CellValueChanged += tableGrid_CellValueChanged;
            tableGrid.dataGridView1.CellValidating += dataGridView1_CellValidating;
            tableGrid.dataGridView1.CellEnter += tableGrid_CellEnter;
            tableGrid.dataGridView1.RowLeave += dataGridView1_RowLeave;
            tableGrid.dataGridView1.GotFocus += tableGrid_GotFocus;
            tableGrid.dataGridView1.DataError += tableGrid_DataError;
            tableGrid.dataGridView1.KeyPress += dataGridView1_KeyPress;
        }

        private void DeRegisterTableEvents()
        {
            tableGrid.dataGridView1.DoubleClick -= tableGrid_DoubleClick;
            tableGrid.dataGridView1.EditingControlShowing -= tableGrid_EditingControlShowing;
            tableGrid.dataGridView1.CellValueChanged -= tableGrid_CellValueChanged;
            tableGrid.dataGridView1.CellValidating -= dataGridView1_CellValidating;
            tableGrid.dataGridView1.GotFocus -= tableGrid_GotFocus;
            tableGrid.dataGridView1.CellEnter -= tableGrid_CellEnter;
            tableGrid.dataGridView1.RowLeave -= dataGridView1_RowLeave;
            tableGrid.dataGridView1.KeyPress -= dataGridView1_KeyPress;
        }

        /// <summary>
        /// Sends the time of the row being left to the presenter. The entry's current storing
        /// condition and run count go along unchanged, so RowLeave can only ever change the time.
        /// </summary>
        private void dataGridView1_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index has no row to read.
            if (e.RowIndex < 0)
            {
                return;
            }
            // An empty runs cell is given the value remembered from the cell entered last, and
            // nothing is sent. For example, if the runs cell held 5 when entered and was cleared,
            // leaving the row puts 5 back.
            if (tableGrid.dataGridView1.Rows[e.RowIndex].Cells[ColumnIndexRuns].Value == null)
            {
                tableGrid.dataGridView1.Rows[e.RowIndex].Cells[ColumnIndexRuns].Value = _rememberValue;
                return;
            }

            // store the time
            ISetupSequenceEntry storedSetupSequence = tableGrid.dataGridView1.Rows[e.RowIndex].Tag as ISetupSequenceEntry;
            bool changeWasOkay = false;
            string localisedErrorMessage = string.Empty;
            // Rows without an entry in Tag are left alone.
            if (storedSetupSequence == null)
            {
                return;
            }
            long newTime;
            // The conversion returns false when the masked text cannot be read as a time. The row
            // is then left without a message and without a reset.
            if(
            MeasurementViewHelper.ConvertMaskedStringToMeasureTime(tableGrid.dataGridView1.Rows[e.RowIndex].Cells[ColumnIndexTime].Value.ToString(), out newTime) ==
            false)
            {
                return;
            }
            // Only the time comes from the grid. Storing condition and runs are read from the
            // stored entry, so edits to those cells go through CellValueChanged instead.
            changeWasOkay =
                _presenter.ChangeStoringCondition(storedSetupSequence.StoringCondition, storedSetupSequence, newTime,
                                                  storedSetupSequence.NumberOfRuns,
                                                  out localisedErrorMessage);

            if (changeWasOkay)
            {
                return;
            }
            // An empty message means the presenter refused without text. The dialog is skipped,
            // but the reset below still runs.
            if (localisedErrorMessage != string.Empty)
            {
                MessageBoxView messageBoxShowErrorMessage = new MessageBoxView(localisedErrorMessage,
                                                                               LanguagePicker.Instance.GetValueForID(
                                                                                   "ID_ErrorMessageTitle"),
                                                                               MessageBoxButtons.OK,
                                                                               MessageBoxIcon.Error);
                messageBoxShowErrorMessage.ShowDialog();
            }
            if (changeWasOkay == false)
            {
                // The reset targets the column the focus was in when the row was left, and writes
                // the value from the cell entered last.
                tableGrid.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = _rememberValue;
            }
        }

        /// <summary>
        /// Acts only on masked text cells, which InitTable uses for the time column. A mismatch
        /// shows a dialog and puts back the entry's stored time. Validation is not cancelled, so
        /// the focus still moves on.
        /// </summary>
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridViewMaskedTextCell tableCell = tableGrid.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewMaskedTextCell;
            if (tableCell == null)
            {
                // nothing to do, it must be an other cell
                return;
            }

            // The pattern is two digits, colon, two digits, colon, two digits. It is not anchored,
            // so text that contains such a group anywhere passes. For example, 01:30:00 passes and
            // 1:30:00 fails.
            Regex rx = new Regex(@"\d\d:\d\d:\d\d");
            if (!rx.IsMatch(tableCell.EditedFormattedValue.ToString()))
            {
                MessageBoxView messageBoxShowErrorMessage = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_MeasurementTimeMessage"),LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),MessageBoxButtons.OK,MessageBoxIcon.Error);
                messageBoxShowErrorMessage.ShowDialog();

                // reset the cell to its old value
                ISetupSequenceEntry storedSetupSequence =
                    tableGrid.dataGridView1.Rows[e.RowIndex].Tag as ISetupSequenceEntry;
                if (storedSetupSequence != null)
                {
                    // Rows without an entry keep the rejected text in the cell after the dialog.
                    tableCell.Value = MeasurementViewHelper.ConvertMeasureTimeToMaskedString(storedSetupSequence.MeasureTime);
                }
            }

            return;
        }

        private void tableGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling the event stops the grid's default data error dialog. The table sets Cancel
            // to true, while the header handler leaves it false.
            e.Cancel = true;
        }

        private void HeaderGrid_GotFocus(object sender, EventArgs e)
        {
            // Focus in one grid marks it active and the other inactive, so only one of the two
            // looks active at a time.
            TableGridHelper.ShowTableAsActive(headerGrid.dataGridView1, true);
            TableGridHelper.ShowTableAsActive(tableGrid.dataGridView1, false);
        }

        private void tableGrid_GotFocus(object sender, EventArgs e)
        {
            TableGridHelper.ShowTableAsActive(headerGrid.dataGridView1, false);
            TableGridHelper.ShowTableAsActive(tableGrid.dataGridView1, true);
        }

        /// <summary>
        /// Routes an edited table cell to the presenter method for its column. Every case sets
        /// changeWasOkay and possibly a message. A refusal falls through to the shared dialog and
        /// reset at the end.
        /// </summary>
        private void tableGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The column header row (-1) and the row header column (-1) carry no entry.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }

            // Same guard as in RowLeave: an emptied runs cell gets back the value remembered on
            // cell entry, and the edit is not sent.
            if (tableGrid.dataGridView1.Rows[e.RowIndex].Cells[ColumnIndexRuns].Value == null)
            {
                tableGrid.dataGridView1.Rows[e.RowIndex].Cells[ColumnIndexRuns].Value = _rememberValue;
                return;
            }

            ISetupSequenceEntry storedSetupSequence = tableGrid.dataGridView1.Rows[e.RowIndex].Tag as ISetupSequenceEntry;
            bool changeWasOkay = false;
            string localisedErrorMessage = string.Empty;
            switch (e.ColumnIndex)
            {
                // Setup name: the selected combo text goes to the presenter as is, and the
                // presenter decides whether the name is acceptable.
                case ColumnIndexSetupName:
                    {
                // check if new setup sequence is valid
                    string value = tableGrid.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value .ToString();
                        changeWasOkay = _presenter.ChangeSetupName(value,storedSetupSequence, out localisedErrorMessage);

                        break;
                    }
                // Time: as in RowLeave, only the time is new. Condition and runs come from the
                // stored entry.
                case ColumnIndexTime:
                    // store the time
                    long newTime;
                    if (MeasurementViewHelper.ConvertMaskedStringToMeasureTime(tableGrid.dataGridView1.Rows[e.RowIndex].Cells[ColumnIndexTime].Value.ToString(), out newTime) == false)
                    {
                        return;
                    }
                    changeWasOkay = _presenter.ChangeStoringCondition(storedSetupSequence.StoringCondition, storedSetupSequence,newTime, storedSetupSequence.NumberOfRuns, out localisedErrorMessage);
                    break;
                // Storing condition: runs and time are read from the row as well, and all three go
                // to ForceStoringConditionChange. Runs text that is not a whole number resets the
                // runs cell and sets the number format message instead of calling the presenter.
                case ColumnIndexStoringCondition:
                    long singleValue;
                    if (
                        long.TryParse(tableGrid.dataGridView1.Rows[e.RowIndex].Cells[ColumnIndexRuns].Value.ToString(), out singleValue) ==
                        false)
                    {
                        tableGrid.dataGridView1.Rows[e.RowIndex].Cells[ColumnIndexRuns].Value = _rememberValue;
                        localisedErrorMessage = LanguagePicker.Instance.GetValueForID("ID_WrongNumberFormat");
                    }
                    else
                    {
                        // all passed so far - chang the storing condition
                        if (MeasurementViewHelper.ConvertMaskedStringToMeasureTime(tableGrid.dataGridView1.Rows[e.RowIndex].Cells[ColumnIndexTime].Value.ToString(),
                            out newTime) == false)
                        {
                            // Unreadable time text ends the handler without a message or a reset.
                            return;
                        }
                       
                        string storingCondition = tableGrid.dataGridView1.Rows[e.RowIndex].Cells[ColumnIndexStoringCondition].Value.ToString();
                        try
                        {
                            // An ArgumentException thrown by the conversion or by the presenter
                            // call becomes the message shown below, and changeWasOkay stays false.
                            StoringConditions storingConditionEnum =
                                 MeasurementViewHelper.GetStoringConditionOutOfString(storingCondition);

                            changeWasOkay = _presenter.ForceStoringConditionChange(storingConditionEnum,   storedSetupSequence, newTime, singleValue, out localisedErrorMessage);
                        }
                        catch (ArgumentException argumentException)
                        {
                            localisedErrorMessage = argumentException.Message;
                        }
                    }
                    break;
                // Runs: the same parsing as in the condition case, but it calls
                // ChangeStoringCondition with the condition text currently in the row.
                // long.TryParse accepts 12 and rejects 12.5, abc or an empty text.
                case ColumnIndexRuns:

                    if (
                        long.TryParse(tableGrid.dataGridView1.Rows[e.RowIndex].Cells[ColumnIndexRuns].Value.ToString(), out singleValue) ==
                        false)
                    {
                        tableGrid.dataGridView1.Rows[e.RowIndex].Cells[ColumnIndexRuns].Value = _rememberValue;
                        localisedErrorMessage = LanguagePicker.Instance.GetValueForID("ID_WrongNumberFormat");
                    }
                    else
                    {
                        // all passed so far - change the number of runs
                        if (MeasurementViewHelper.ConvertMaskedStringToMeasureTime(tableGrid.dataGridView1.Rows[e.RowIndex].Cells[ColumnIndexTime].Value.ToString(),
                            out newTime) == false)
                        {
                            return;
                        }

                        string storingCondition = tableGrid.dataGridView1.Rows[e.RowIndex].Cells[ColumnIndexStoringCondition].Value.ToString();
                        try
                        {
                            StoringConditions storingConditionEnum =
                                 MeasurementViewHelper.GetStoringConditionOutOfString(storingCondition);

                            changeWasOkay = _presenter.ChangeStoringCondition(storingConditionEnum, storedSetupSequence, newTime, singleValue, out localisedErrorMessage);
                        }
                        catch (ArgumentException argumentException)
                        {
                            localisedErrorMessage = argumentException.Message;
                        }
                    }
                     
                    break;
                // Text: the cell text goes to the presenter. Its length is capped by
                // SetMaxInputForCells when a routine is filled.
                case ColumnIndexText:
                    string newInfoText =
                        tableGrid.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    changeWasOkay = _presenter.ChangeInfoText(newInfoText,storedSetupSequence, out localisedErrorMessage);
                    break;
                // Automatic step: the combo text is converted to the enum, and an
                // ArgumentException becomes the error message, as in the condition case.
                case ColumnIndexAutomatic:
                    string autoNextStep = tableGrid.dataGridView1.Rows[e.RowIndex].Cells[ColumnIndexAutomatic].Value.ToString();
                    try
                    {
                        AutoNextSteps autoNextStepEnum =
                            MeasurementViewHelper.GetAutoNextStepOutOfString(autoNextStep);
                        changeWasOkay = _presenter.ChangeAutoNextStep(autoNextStepEnum, storedSetupSequence,out localisedErrorMessage);
                    }
                    catch (ArgumentException argumentException)
                    {
                        localisedErrorMessage = argumentException.Message;
                    }
                    break;
            
            
            }

            if (changeWasOkay)
            {
                return;
            }
            // The message comes from the presenter, from an exception or from the number format
            // lookup. When it is empty, no dialog is shown.
            if (localisedErrorMessage != string.Empty)
            {
                MessageBoxView messageBoxShowErrorMessage = new MessageBoxView(localisedErrorMessage, LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                messageBoxShowErrorMessage.ShowDialog();

            }
                // CancelEdit drops the editor's pending text, then the value from cell entry is
                // written back. For example, if the presenter refuses a new runs value and the
                // cell held 3 on entry, 3 shows again. Writing Value raises CellValueChanged
                // again, so the restored value goes through this handler a second time.
                if (changeWasOkay == false)
                {
                    tableGrid.dataGridView1.CancelEdit();
                    tableGrid.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = _rememberValue;
                }
        }

        // value of the cell when it was entered, used to restore it after an invalid input
        private object _rememberValue;

        /// <summary>
        /// Only the cell entered last is remembered. A reset in RowLeave or CellValueChanged
        /// therefore writes the value of whichever cell the user entered most recently.
        /// </summary>
        private void tableGrid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            _rememberValue = tableGrid.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            
            DataGridViewCell selectedCell = tableGrid.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (selectedCell == null)
            {
                return;
            }
            // The setup combo's items are rebuilt on every entry from the shown routine, so setups
            // added since the table was filled appear in the list.
            if (selectedCell.ColumnIndex == ColumnIndexSetupName)
            {
               DataGridViewComboBoxCell setupCell = selectedCell as DataGridViewComboBoxCell;
                FillSetupCell(setupCell);
            }
        }

        /// <summary>
        /// The grid reuses editing controls between cells, so column-specific handlers are added or
        /// removed here each time an editor is shown.
        /// </summary>
        private void tableGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control == null)
            {
                return;
            }
            // The editor gets the table's context menu, so a right click inside an open editor
            // shows the same add, edit and move menu.
            e.Control.ContextMenuStrip = contextMenuStripTableGrid;

            DataGridViewX tableX = sender as DataGridViewX;
            if (tableX != null)
            {
                int currentColumn = tableX.CurrentCellAddress.X;
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    // Runs and time editors accept only integer keys. Removing the handler for
                    // other columns stops a reused TextBox from carrying that filter into the text
                    // column.
                    if (currentColumn == ColumnIndexRuns || currentColumn == ColumnIndexTime)
                    {
                        tb.KeyPress += tb_KeyPress;
                    }
                    else
                    {
                        tb.KeyPress -= tb_KeyPress;
                    }
                }
            }

            ComboBox c = e.Control as ComboBox;
            if (c == null)
            {
                return;
            }
            // Removing before adding keeps one subscription on a reused combo editor, however
            // often it is shown.
            c.SelectedIndexChanged -= c_SelectedIndexChanged;
            c.SelectedIndexChanged += c_SelectedIndexChanged;
        }


        /// <summary>
        /// Runs while the combo is still in edit mode, before its value is committed, so cells are
        /// locked or unlocked as soon as a condition is picked. For the setup and automatic step
        /// combos, the text matches none of the three condition names and nothing changes.
        /// </summary>
        private void c_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataGridViewComboBoxEditingControl condition = (DataGridViewComboBoxEditingControl)sender;
            string s1 = condition.EditingControlFormattedValue.ToString();
            DataGridViewX control = condition.EditingControlDataGridView as DataGridViewX;
            int rowIndex = condition.EditingControlRowIndex;
            DisableCellsBasedOnSelectedCondition(s1, control, rowIndex);
        }

        /// <summary>
        /// Compares the text with the three condition names in the current language, so the text
        /// must be in that language. For no. of runs, time is locked and runs and automatic stay
        /// editable. For time, runs is locked. For user, all three are locked.
        /// </summary>
        private void DisableCellsBasedOnSelectedCondition(string condition, DataGridView control, int rowIndex)
        {
            // translation
            string runsCondition = LanguagePicker.Instance.GetValueForID("ID_MeasurementStoringConditionNOofRuns");
            string timeCondition = LanguagePicker.Instance.GetValueForID("ID_MeasurementStoringConditionTime");
            string userCondition = LanguagePicker.Instance.GetValueForID("ID_MeasurementStoringConditionUser");

            if (condition.Equals(runsCondition))
            {
                DisableCell(true, control, rowIndex, ColumnIndexTime);
                DisableCell(false, control, rowIndex, ColumnIndexRuns);
                DisableCell(false, control, rowIndex, ColumnIndexAutomatic);

                // Writing the condition cell raises CellValueChanged when the table events are
                // attached. The condition is then sent to the presenter through the storing
                // condition case.
                control.Rows[rowIndex].Cells[ColumnIndexStoringCondition].Value =
                    MeasurementViewHelper.GetStoringConditionString(StoringConditions.NoOfRuns);
            }
            // Time condition: runs is locked; the value stored in the cell is the
            // StoringConditions.Time text.
            if (condition.Equals(timeCondition))
            {
                DisableCell(false, control, rowIndex, ColumnIndexTime);
                DisableCell(true, control, rowIndex, ColumnIndexRuns);
                DisableCell(false, control, rowIndex, ColumnIndexAutomatic);

                control.Rows[rowIndex].Cells[ColumnIndexStoringCondition].Value =
                    MeasurementViewHelper.GetStoringConditionString(StoringConditions.Time);
            }
            if (condition.Equals(userCondition))
            {
                DisableCell(true, control, rowIndex, ColumnIndexTime);
                DisableCell(true, control, rowIndex, ColumnIndexRuns);
                DisableCell(true, control, rowIndex, ColumnIndexAutomatic);
                // The user condition also forces the automatic step to Off before locking takes
                // effect.
                control.Rows[rowIndex].Cells[ColumnIndexAutomatic].Value = MeasurementViewHelper.GetAutoNextStepString(AutoNextSteps.Off);
                control.Rows[rowIndex].Cells[ColumnIndexStoringCondition].Value =
                    MeasurementViewHelper.GetStoringConditionString(StoringConditions.User);
            }
        }


        /// <summary>
        /// A locked cell is read-only with grey colours, and passing false restores white
        /// background and black text. Nothing happens when control is null, which
        /// c_SelectedIndexChanged passes when the editing grid is not a DataGridViewX.
        /// </summary>
        private void DisableCell(bool disable, DataGridView control, int rowIndex, int cellIndex)
        {
            if (control != null)
            {
                control.Rows[rowIndex].Cells[cellIndex].ReadOnly = disable;
                control.Rows[rowIndex].Cells[cellIndex].Style.BackColor = disable ? SystemColors.Control : Color.White;
                control.Rows[rowIndex].Cells[cellIndex].Style.ForeColor = disable
                                                                              ? SystemColors.GrayText
                                                                              : Color.Black;
            }
        }

        /// <summary>
        /// Filters the typed characters through the shared integer-only helper.
        /// EditingControlShowing attaches it to the runs and time editors.
        /// </summary>
        private void tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            SRM3006.Windows.Forms.Controls.CustomDataGridViewTextBoxEditingControl.ValidatingKeyPressHelper.OnKeyPressOnlyIntegerValues(e);
        }

        private void headerGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Cancel stays false for header data errors, unlike the table, where it is set to
            // true.
            e.Cancel = false;
        }

        /// <summary>
        /// Records the cursor, ends the current edit, then opens the edit dialog for the first
        /// selected row, or the add dialog when that row has no entry.
        /// </summary>
        private void tableGrid_DoubleClick(object sender, EventArgs e)
        {
            _cursorBeforecontextMenuOpened = Cursor.Position;
            TableGridHelper.EndEdit(sender);
            EditEntryPoint();
        }

        /// <summary>
        /// Only the value column is checked. Of the rows, only the long name row calls the
        /// presenter; any other row keeps isValueCorrect true and result OK, so it passes.
        /// </summary>
        private void headerGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex != ColumnIndexValue)
            {
                return;
            }

             bool isValueCorrect = true;
            DialogResult result = DialogResult.OK;
            string localisedErrorText = string.Empty;
            switch (e.RowIndex)
            {
                case RowIndexLongName:
                     isValueCorrect = _presenter.ChangeLongName(e.FormattedValue as string, out localisedErrorText, out result);
                    break;
               
            }
           
            // A dialog result other than OK from the presenter cancels validation and the edit,
            // without an error message from this view.
            if (result != DialogResult.OK)
            {
                e.Cancel = true;
                headerGrid.dataGridView1.CancelEdit();
            }

            if (isValueCorrect)
            {
                return;
            }
            // show an error message and then cancel the input
            e.Cancel = true;
            MessageBoxView messageBoxShowErrorMessage = new MessageBoxView(localisedErrorText, LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            messageBoxShowErrorMessage.ShowDialog();
            headerGrid.dataGridView1.CancelEdit();

        }

        private void addNewItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewEntryPoint();
        }

        /// <summary>
        /// Enables items by selection count. With none, only add is enabled. With one, add, edit
        /// and remove are enabled. With more, add and remove are enabled, because EditEntryPoint
        /// handles a single entry. Move up and down are not changed here.
        /// </summary>
        private void contextMenuStripTableGrid_Opening(object sender, CancelEventArgs e)
        {
            _cursorBeforecontextMenuOpened = Cursor.Position;
            switch (tableGrid.dataGridView1.SelectedRows.Count)
            {
                case 0:
                    addNewItemToolStripMenuItem.Enabled = true;
                    editItemToolStripMenuItem.Enabled = false;
                    removeItemToolStripMenuItem.Enabled = false;
                    break;
                case 1:
                    addNewItemToolStripMenuItem.Enabled = true;
                    editItemToolStripMenuItem.Enabled = true;
                    removeItemToolStripMenuItem.Enabled = true;
                    break;
                default:
                    addNewItemToolStripMenuItem.Enabled = true;
                    editItemToolStripMenuItem.Enabled = false;
                    removeItemToolStripMenuItem.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Maps the position recorded when the menu opened to a row and asks the presenter to move
        /// that row's entry up. It then selects the row above instead of the previous selection.
        /// For example, moving row 3 selects row 2, and at row 0 the selection is left as it is.
        /// </summary>
        private void moveItemUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int rowIndex = TableGridHelper.GetRowIndex(_cursorBeforecontextMenuOpened, tableGrid.dataGridView1);

            _presenter.MoveEntryUp(tableGrid.dataGridView1.Rows[rowIndex].Tag as ISetupSequenceEntry);

            // click on one position more upwards, when can be done
            if (rowIndex - 1 >= 0)
            {
                foreach(DataGridViewRow row in tableGrid.dataGridView1.SelectedRows)
                {
                    row.Selected = false;
                }
                tableGrid.dataGridView1.Rows[rowIndex - 1].Selected = true;
            }
        }

        /// <summary>
        /// Same as move up, but it selects the next row. On the last row the selection is
        /// unchanged: with 4 rows, moving row 1 selects row 2, and moving row 3 selects nothing
        /// new.
        /// </summary>
        private void moveItemDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int rowIndex = TableGridHelper.GetRowIndex(_cursorBeforecontextMenuOpened, tableGrid.dataGridView1);

            _presenter.MoveEntryDown(tableGrid.dataGridView1.Rows[rowIndex].Tag as ISetupSequenceEntry);

            // click on one position more downwards if this can be done
            if (rowIndex + 1 != tableGrid.dataGridView1.Rows.Count)
            {
                foreach (DataGridViewRow row in tableGrid.dataGridView1.SelectedRows)
                {
                    row.Selected = false;
                }
                tableGrid.dataGridView1.Rows[rowIndex + 1].Selected = true;
            }
        }

        #region IMeasurementView Members

        /// <summary>
        /// The columns and the header row must exist before the minimum size is computed from the
        /// grids' needed sizes. The same call with the same arguments appears in LocalizeView and
        /// FillData.
        /// </summary>
        private void InitView()
        {
            InitHeader();
            InitTable();
            InitErrorText();
            _minViewSize = TableGridMinimumSizeHelper.GetMinimumViewSize(headerGrid.GetNeededSize(), tableGrid.GetNeededSize(4), _lblStorageName.Height);
        }

        /// <summary>
        /// The label fills the control with centred text. ShowItem shows it in place of the main
        /// panel when there is no routine.
        /// </summary>
        private void InitErrorText()
        {
            errorText.AutoSize = false;
            errorText.Dock = DockStyle.Fill;
            errorText.TextAlign = ContentAlignment.MiddleCenter;

        }

        /// <summary>
        /// The template cells give each column its type: combos for setup, condition and automatic
        /// step, a masked cell for time, and plain text for runs and text.
        /// LocalizeTableGridComboBoxes later overwrites combo items by position, so the helper
        /// lists must hold at least three and two items.
        /// </summary>
        private void InitTable()
        {
            DataGridViewComboBoxCell condition = new DataGridViewComboBoxCell();
            List<string> storingConditionStrings = MeasurementViewHelper.GetAvailableStoringConditionStrings();
            foreach (string val in storingConditionStrings)
            {
                condition.Items.Add(val);
            }

            DataGridViewComboBoxCell automaticStep = new DataGridViewComboBoxCell();
            List<string> autoNextStepStrings = MeasurementViewHelper.GetAvailableAutoNextStepStrings();
            foreach (string val in autoNextStepStrings)
            {
                automaticStep.Items.Add(val);
            }

            DataGridViewComboBoxCell setupCell = new DataGridViewComboBoxCell();

            DataGridViewMaskedTextCell time = new DataGridViewMaskedTextCell();
            // Six required digits with colons between each pair, the same shape that
            // CellValidating checks.
            time.Mask = "00:00:00";

            tableGrid.dataGridView1.Columns.Add(new DataGridViewColumn(setupCell));
            tableGrid.dataGridView1.Columns.Add(new DataGridViewColumn(condition));
            tableGrid.dataGridView1.Columns.Add(new DataGridViewColumn(time));
            // Added by name and header text. LocalizeTable later replaces both header texts with
            // translated ones.
            tableGrid.dataGridView1.Columns.Add("No. of Runs", "No. of Runs");
            tableGrid.dataGridView1.Columns.Add(new DataGridViewColumn(automaticStep));
            tableGrid.dataGridView1.Columns.Add("Text", "Text");

            // The setup column sizes to its content with at least 120 px, and the text column
            // fills the rest. Sorting is turned off on all six columns, so the row order stays the
            // order of the routine's entries, which move up and down depend on.
            tableGrid.dataGridView1.Columns[ColumnIndexSetupName].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            tableGrid.dataGridView1.Columns[ColumnIndexSetupName].MinimumWidth = 120;
            tableGrid.dataGridView1.Columns[ColumnIndexSetupName].SortMode = DataGridViewColumnSortMode.NotSortable;
            tableGrid.dataGridView1.Columns[ColumnIndexStoringCondition].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            tableGrid.dataGridView1.Columns[ColumnIndexStoringCondition].SortMode = DataGridViewColumnSortMode.NotSortable;
            tableGrid.dataGridView1.Columns[ColumnIndexTime].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            tableGrid.dataGridView1.Columns[ColumnIndexTime].SortMode = DataGridViewColumnSortMode.NotSortable;
            tableGrid.dataGridView1.Columns[ColumnIndexRuns].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            tableGrid.dataGridView1.Columns[ColumnIndexRuns].SortMode = DataGridViewColumnSortMode.NotSortable;
            tableGrid.dataGridView1.Columns[ColumnIndexAutomatic].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            tableGrid.dataGridView1.Columns[ColumnIndexAutomatic].SortMode = DataGridViewColumnSortMode.NotSortable;
            tableGrid.dataGridView1.Columns[ColumnIndexText].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            tableGrid.dataGridView1.Columns[ColumnIndexText].SortMode = DataGridViewColumnSortMode.NotSortable;

            TableGridHelper.ShowTableAsActive(tableGrid.dataGridView1, true);
        }

        private void InitHeader()
        {
            // Adds the single long name row. LocalizeHeader writes its label into column 0, and
            // FillHeaderData writes the value into column 1.
            headerGrid.dataGridView1.Rows.Add(NumberHeaderRows);
            TableGridHelper.ShowTableAsActive(headerGrid.dataGridView1, false);
        }

        /// <summary>
        /// Applies all visible text in the current language, then computes the minimum size again,
        /// because translated headers and labels change the needed width.
        /// </summary>
        public void LocalizeView()
        {
            Text = LanguagePicker.Instance.GetValueForID("ID_MeasurementRoutineText");
            LocalizeHeader();
            LocalizeTable();
            LocalizeTableGridContexMenu();
            LocalizeErrorText();
            LocalizeStorageInformation();
            TableGridHelper.GetTableGridMinimumSizeForSingleTableGrid(tableGrid);
            _minViewSize = TableGridMinimumSizeHelper.GetMinimumViewSize(headerGrid.GetNeededSize(), tableGrid.GetNeededSize(4), _lblStorageName.Height);
        }

        /// <summary>
        /// With a presenter, the storage text comes from the presenter. Without one, the storage
        /// label is cleared.
        /// </summary>
        private void LocalizeStorageInformation()
        {
            if (_presenter != null)
            {
                _presenter.LocalizeStorageInformation();
            }
            else
            {
                SetStorageInformation(string.Empty);
            }
        }

        private void LocalizeTableGridContexMenu()
        {
            addNewItemToolStripMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_ContextAddNewItem");
            editItemToolStripMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_ContextEditItem");
            removeItemToolStripMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_ContextRemoveItem");
            moveItemUpToolStripMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_ContextMoveItemUp");
            moveItemDownToolStripMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_ContextMoveItemDown");
        }

        private void LocalizeErrorText()
        {
            errorText.Text = LanguagePicker.Instance.GetValueForID("ID_NoSingleItem");
        }

        private void LocalizeTable()
        {
            tableGrid.Title = LanguagePicker.Instance.GetValueForID("ID_MeasurementTableTitle");

            tableGrid.dataGridView1.Columns[ColumnIndexStoringCondition].HeaderText = LanguagePicker.Instance.GetValueForID("ID_MeasurementStoringCondition");
            tableGrid.dataGridView1.Columns[ColumnIndexSetupName].HeaderText = LanguagePicker.Instance.GetValueForID("ID_MeasurementSetupName");
            tableGrid.dataGridView1.Columns[ColumnIndexTime].HeaderText = LanguagePicker.Instance.GetValueForID("ID_MeasurementTimeSec");
            tableGrid.dataGridView1.Columns[ColumnIndexRuns].HeaderText = LanguagePicker.Instance.GetValueForID("ID_MeasurementNOofRuns");
            tableGrid.dataGridView1.Columns[ColumnIndexAutomatic].HeaderText = LanguagePicker.Instance.GetValueForID("ID_MeasurementAutomaticStep");
            tableGrid.dataGridView1.Columns[ColumnIndexText].HeaderText = LanguagePicker.Instance.GetValueForID("ID_MeasurementText");

            LocalizeTableGridComboBoxes();

            // The condition and automatic cells hold translated strings, so the shown routine is
            // filled again to show them in the new language.
            if (_shownMeasurementRoutine != null)
            {
                FillTableData(_shownMeasurementRoutine);
            }
        }

        /// <summary>
        /// In every row, replaces condition combo positions 0 to 2 with the time, no. of runs and
        /// user texts, and automatic positions 0 and 1 with on and off. The casts throw
        /// InvalidCastException if a cell is not the combo type that InitTable created.
        /// </summary>
        private void LocalizeTableGridComboBoxes()
        {
            foreach (DataGridViewRow row in tableGrid.dataGridView1.Rows)
            {
                ((DataGridViewComboBoxCell)row.Cells[ColumnIndexStoringCondition]).Items[0] =
                    LanguagePicker.Instance.GetValueForID("ID_MeasurementStoringConditionTime");
                ((DataGridViewComboBoxCell)row.Cells[ColumnIndexStoringCondition]).Items[1] =
                    LanguagePicker.Instance.GetValueForID("ID_MeasurementStoringConditionNOofRuns");
                ((DataGridViewComboBoxCell)row.Cells[ColumnIndexStoringCondition]).Items[2] =
                    LanguagePicker.Instance.GetValueForID("ID_MeasurementStoringConditionUser");

                ((DataGridViewComboBoxCell)row.Cells[ColumnIndexAutomatic]).Items[0] =
                    LanguagePicker.Instance.GetValueForID("ID_MeasurementAutomaticStepON");
                ((DataGridViewComboBoxCell)row.Cells[ColumnIndexAutomatic]).Items[1] =
                    LanguagePicker.Instance.GetValueForID("ID_MeasurementAutomaticStepOFF");
            }
        }

        private void LocalizeHeader()
        {
            headerGrid.Title = LanguagePicker.Instance.GetValueForID("ID_MeasurementHeaderTitle");
            headerGrid.dataGridView1.Rows[RowIndexLongName].Cells[ColumnIndexID].Value = LanguagePicker.Instance.GetValueForID("ID_MeasurementLongName");
        }

        /// <summary>
        /// The presenter is told the view is ready before the base class raises Load.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            _presenter.OnViewReady();
            base.OnLoad(e);
        }

        /// <summary>
        /// Workitem context
        /// </summary>
        public WorkItem ViewWorkItem
        {
            get { return _presenter.WorkItem; }
        }

        private void FillData(IMeasurementRoutine measurementRoutine)
        {
            // A wait form opens here and WaitFormClose ends it after the grids are filled and the
            // events are attached again.
            Jalvanor.SRM3006.Windows.Forms.Controls.WaitFormHelper waitForm = new Jalvanor.SRM3006.Windows.Forms.Controls.WaitFormHelper(ParentForm);
            
            // The routine is stored first, because FillSetupCell and SetMaxInputForCells read it
            // during the fill.
            _shownMeasurementRoutine = measurementRoutine;
            // Handlers come off before any cell is written, so filling does not reach the
            // presenter or its error dialogs.
            DeRegisterEvents();
            FillHeaderData(measurementRoutine);
            FillTableData(measurementRoutine);

            TableGridHelper.GetTableGridMinimumSizeForSingleTableGrid(tableGrid);

            _minViewSize = TableGridMinimumSizeHelper.GetMinimumViewSize(headerGrid.GetNeededSize(), tableGrid.GetNeededSize(4), _lblStorageName.Height);
            RegisterEvents();
            waitForm.WaitFormClose();
        }

        private void FillTableData(IMeasurementRoutine measurementRoutine)
        {
            if (measurementRoutine == null)
            {
                return;
            }
            // Cancelling and then ending the edit closes any open editor, so its text does not
            // overwrite the new data.
            tableGrid.dataGridView1.CancelEdit();
            tableGrid.dataGridView1.EndEdit();

            // The loop below indexes Rows[index] for each entry, so after this call the grid must
            // have at least as many rows as the routine has entries. For example, 3 entries need
            // rows 0, 1 and 2.
            CorrectTableViewEntries(measurementRoutine);

            // Rows added by the previous call get translated combo items before their values are
            // set to translated texts.
            LocalizeTableGridComboBoxes();

            int index = 0;
            foreach (ISetupSequenceEntry sequenceEntry in measurementRoutine.SetupSequences)
            {
                DataGridViewRow row = tableGrid.dataGridView1.Rows[index];

                InsertSetupSequenceEntryInTable(row, sequenceEntry);

                index++;
            }
        }

        /// <summary>
        /// Tag is set first, linking the row to its entry for every later edit handler. The
        /// condition text is written before DisableCellsBasedOnSelectedCondition reads it.
        /// Automatic is written after that call, so the entry's own step replaces the Off that the
        /// user condition sets.
        /// </summary>
        private void InsertSetupSequenceEntryInTable(DataGridViewRow row, ISetupSequenceEntry entry)
        {
            row.Tag = entry;
            DataGridViewComboBoxCell setupCell = row.Cells[ColumnIndexSetupName] as DataGridViewComboBoxCell;

            FillSetupCell(setupCell);

            SelectSetupInSetupCell(setupCell, entry);

            row.Cells[ColumnIndexStoringCondition].Value =
                MeasurementViewHelper.GetStoringConditionString(entry.StoringCondition);
            DisableCellsBasedOnSelectedCondition(row.Cells[ColumnIndexStoringCondition].Value.ToString(), row.DataGridView, row.Index);

            row.Cells[ColumnIndexTime].Value = MeasurementViewHelper.ConvertMeasureTimeToMaskedString(entry.MeasureTime);

            row.Cells[ColumnIndexRuns].Value = entry.NumberOfRuns;
            row.Cells[ColumnIndexAutomatic].Value =
                MeasurementViewHelper.GetAutoNextStepString(entry.AutoNextStep);
            row.Cells[ColumnIndexText].Value = entry.Text;

        }

        /// <summary>
        /// Looks up the entry's setup name by exact match in the combo's items. A name that is not
        /// in the list leaves the cell empty instead of holding a value the combo cannot show.
        /// </summary>
        private void SelectSetupInSetupCell(DataGridViewComboBoxCell setupCell,ISetupSequenceEntry entry)
        {
            if (setupCell == null)
            {
                return;
            }
            int index = setupCell.Items.IndexOf(entry.SetupName);
            if (index < 0)
            {
                // item cannot be found - set an empty item
                setupCell.Value = string.Empty;
                return;
            }
            setupCell.Value = setupCell.Items[index];
        }
        /// <summary>
        /// Clears and then refills the items. When the helper returns null, the combo stays empty.
        /// Names are sorted in place with the default string comparer, so the list is in
        /// culture-sensitive alphabetical order.
        /// </summary>
        private void FillSetupCell(DataGridViewComboBoxCell cell)
        {
            if (cell == null)
            {
                return;
            }
            cell.Items.Clear();
            List<string> setupNamesWithoutDirection = MeasurementViewHelper.GetAvailableSetupNamesWithoutDirectionSetups(_shownMeasurementRoutine);
            if (setupNamesWithoutDirection == null)
            {
                return;
            }
            setupNamesWithoutDirection.Sort();
            cell.Items.AddRange(setupNamesWithoutDirection.ToArray());
        }

        private void CorrectTableViewEntries(IMeasurementRoutine measurementRoutine)
        {
            int numberSetupSequenceEntries = measurementRoutine.SetupSequences.Count;

            TableGridHelper.CorrectTableViewEntries(numberSetupSequenceEntries, tableGrid.dataGridView1);
        }

        private void FillHeaderData(IMeasurementRoutine measurementRoutine)
        {
            if (measurementRoutine == null)
            {
                return;
            }

            // Cancelling and then ending the edit closes an open header editor before the long
            // name is replaced.
            headerGrid.dataGridView1.CancelEdit();
            headerGrid.dataGridView1.EndEdit();

            // Relies on _shownMeasurementRoutine, which FillData has already set to this routine.
            SetMaxInputForCells();

            headerGrid.dataGridView1.Rows[RowIndexLongName].Cells[ColumnIndexValue].Value = measurementRoutine.LongName;

            Size beforeSize = headerGrid.GetNeededSize();
            // there is only one value displayed in the header grid -> we need to resize the grid
            headerGrid.MinimumSize = beforeSize;
            
            
        }

        /// <summary>
        /// Caps the long name cell at the routine's own maximum and the table's text column at the
        /// entry-wide constant. Nothing is capped while no routine has been shown.
        /// </summary>
        private void SetMaxInputForCells()
        {
            if (_shownMeasurementRoutine == null)
            {
                return;
            }
            headerGrid.SetMaxInputLength(RowIndexLongName, ColumnIndexValue, _shownMeasurementRoutine.MaxCharsForLongName);

            tableGrid.SetMaxInputLength(ColumnIndexText, SetupSequenceEntry.MaxNumberCharactersForText);
        }
        /// <summary>
        /// Null hides the grids, shows the error label, which raises errorText_VisibleChanged, and
        /// detaches the events. A routine shows the grids and fills them.
        /// </summary>
        public void ShowItem(IMeasurementRoutine measurementRoutine)
        {
            _mainLayoutPanel.Visible = measurementRoutine != null;
            errorText.Visible = measurementRoutine == null;
            if (measurementRoutine == null)
            {
                DeRegisterEvents();
                return;
            }
            FillData(measurementRoutine);
        }

        /// <summary>
        /// Builds two tables, header first and then the table grid, each titled with its grid's
        /// title. The last argument is false for the header and true for the table.
        /// </summary>
        public CopyToClipboardData GetClipboardData()
        {
            CopyToClipboardData copyData = new CopyToClipboardData();

            CopyToClipboardDataTable header = SRMInterchange.Helper.CopyToClipboardTableCreator.CreateTable(headerGrid.Title, headerGrid.dataGridView1,
                                                                             false);
            copyData.Tables.Add(header);
            CopyToClipboardDataTable table = SRMInterchange.Helper.CopyToClipboardTableCreator.CreateTable(tableGrid.Title, tableGrid.dataGridView1, true);
            copyData.Tables.Add(table);
            return copyData;
        }

        public void RegisterToolbarEvents()
        {
            Helper.Register();
        }

        public void DeRegisterToolbarEvents()
        {
            Helper.DeRegister();
        }

        public void SetStorageInformation(string storageName)
        {
            _lblStorageName.Text = storageName;
        }
        /// <summary>
        /// Uses the first selected row only. If nothing is selected or that row has no entry, the
        /// add dialog opens instead.
        /// </summary>
        public void EditEntryPoint()
        {
            ISetupSequenceEntry entry = null;
            if (tableGrid.dataGridView1.SelectedRows != null && tableGrid.dataGridView1.SelectedRows.Count > 0)
            {
                entry = tableGrid.dataGridView1.SelectedRows[0].Tag as ISetupSequenceEntry;
            }

            if (entry != null)
            {
                MeasurementSetupSequenceViewEdit.MeasurementSetupSequenceViewEdit view = new MeasurementSetupSequenceViewEdit.MeasurementSetupSequenceViewEdit(entry, _shownMeasurementRoutine);
                view.ShowDialog(this);
                return;
            }
            AddNewEntryPoint();
        }

        public void AddNewEntryPoint()
        {

            // Any exception while creating or showing the add dialog is logged and not rethrown,
            // so the caller goes on as normal.
            try
            {
                SRM3006.Configuration.Views.MeasurementSetupSequenceViewAdd.MeasurementSetupSequenceViewAdd view = new SRM3006.Configuration.Views.MeasurementSetupSequenceViewAdd.MeasurementSetupSequenceViewAdd(null, _shownMeasurementRoutine);
                view.ShowDialog();
            }
            catch (Exception ex)
            {
                Alritra.Logging.Logger.WriteException(ex);
            }

        }

        /// <summary>
        /// Collects the Tag of every selected row, which is null for rows without an entry, and
        /// asks for confirmation. With more than one row, the message begins with the count: 3 rows
        /// give 3, a space, and the two translated texts.
        /// </summary>
        public void DeleteEntryPoint()
        {
            if (tableGrid.dataGridView1.SelectedRows.Count > 0)
            {
                // get all setupsequence entries of the selected rows
                List<object> removeItemsImpl = new List<object>();
                foreach (DataGridViewRow row in tableGrid.dataGridView1.SelectedRows)
                {
                    removeItemsImpl.Add(row.Tag);
                }

                string removeImplText = string.Empty;
                if (removeItemsImpl.Count > 1)
                {
                    removeImplText = removeItemsImpl.Count + " " + LanguagePicker.Instance.GetValueForID("ID_ItemsRemoveMessage") + " " +
                                 LanguagePicker.Instance.GetValueForID("ID_RemoveItemsConfirmationMessage");

                    
                }
                else
                {
                    removeImplText = LanguagePicker.Instance.GetValueForID("ID_ItemRemoveMessage") + " " +
                                 LanguagePicker.Instance.GetValueForID("ID_RemoveItemConfirmationMessage");
                   
                }

                    MessageBoxView messageShowConfirmMessage = new MessageBoxView(removeImplText,
                                                                                  LanguagePicker.Instance.GetValueForID
                                                                                      ("ID_RemoveItemsTitle"),
                                                                                  MessageBoxButtons.OKCancel,
                                                                                  MessageBoxIcon.Warning);

                    
                // Only Cancel aborts. The presenter receives the whole list in one call.
                if (messageShowConfirmMessage.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
                _presenter.RemoveSetupSequence(removeItemsImpl);
                
            }
        }

        /// <summary>
        /// Base handling runs first, and the helper is updated only while the presenter reports
        /// itself active.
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

        private void editItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditEntryPoint();
        }

        private void removeItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteEntryPoint();
        }

        #endregion 

        /// <summary>
        /// Takes the width from the single-grid minimum size and the height from GetNeededSize(4),
        /// then combines them with the header's needed size and the storage label height.
        /// </summary>
        public Size GetMinScrollSize()
        {
            Size gridMinimumSize = TableGridHelper.GetTableGridMinimumSizeForSingleTableGrid(tableGrid);
             Size vScrollbarMinimumSize = tableGrid.GetNeededSize(4);
            gridMinimumSize.Height = vScrollbarMinimumSize.Height;
            return TableGridMinimumSizeHelper.GetMinimumViewSize(headerGrid.GetNeededSize(), gridMinimumSize, _lblStorageName.Height);
        }

        private Size _minViewSize = new Size();

        public void EndEditMode()
        {
            TableGridHelper.EndEditModeForTables(headerGrid, tableGrid);
        }

        public bool IsClipboardDataAvailable
        {
            // Delegates to the helper with both inner grids. GetClipboardData builds its tables
            // from the same two grids.
            get { return ProvideCopyToClipboardDataHelper.ClipboardDataAvailable(headerGrid.dataGridView1, tableGrid.dataGridView1); }
        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar 3 is the control character that Ctrl+C produces. The view is passed as the
            // data source, since it implements IProvideCopyToClipboardData.
            int val = e.KeyChar;
            switch (val)
            {
                case 3: // Strg + C pressed
                    CopyToClipboardManager.CopyDataToClipboard(this);
                    break;
            }
        }
    }
}
