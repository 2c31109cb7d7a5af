/*
 * Shows one standard in an editing view made of a four-row header grid (short name, long name and
 * the E-field and H-field start frequencies) and two tables of frequency ranges, one for the E
 * field and one for the H field. Edits in header cells go through CellValidating and edits in
 * table cells through CellValueChanged. Both pass the new value to the presenter and put the old
 * text back when it refuses. The presenter calls ShowItem to load a standard. FillData detaches
 * the event handlers, rewrites every cell, applies read-only mode and colours from IsEditAllowed,
 * and then attaches the handlers again. Toolbar commands, the context menus and the Delete key
 * open add or edit dialogs or remove the selected rows. The view can also copy all three grids to
 * the clipboard as tables.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;

using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.ObjectBuilder;

using Jalvanor.SRM3006.Configuration.Properties;
using Jalvanor.SRM3006.ObjectModel;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.Windows.Forms.Controls;
using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewCellImplementations;
using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewTextBoxEditingControl;
using Jalvanor.SRM3006.Windows.Forms.SRMInterchange;

using Jalvanor.SRM3006.Configuration.Views.StandardEditView;
using Jalvanor.SRM3006.Configuration.Views.DeleteItemsAnimationView;
using Jalvanor.SRM3006.Configuration.GridHelper;
using Jalvanor.SRM3006.Configuration.ViewHelper;

using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard;


using Alritra.Logging;
using SRMInterchange;
using SRMInterchange.Helper;



namespace Jalvanor.SRM3006.Configuration.Views
{
    #region StandardView

    [SmartPart]
    public partial class StandardView : UserControl, IStandardView, IRegisterToolbarEvents, IProvideCopyToClipboardData, IScrollbarMinSizeInfo
    {
        #region constances

        /// <summary>
        /// The header grid gets this many rows in InitHeader. SetTableGridScrollBar and
        /// GetMinScrollSize also pass it to GetNeededSize as the row count used to size each table.
        /// </summary>
        private const int CountHeaderRows = 4;
        /// <summary>
        /// Row and column indexes into headerGrid. They must match the row order created in
        /// InitHeader and localized in LocalizeHeader.
        /// </summary>
        private const int HeaderRowIndexLongName = 1;
        private const int HeaderRowIndexShortName = 0;
        private const int HeaderRowIndexStartFrequencyEField = 2;
        private const int HeaderRowIndexStartFrequencyHField = 3;
        /// <summary>
        /// Column 0 of the header holds the localized row caption and column 1 the editable value.
        /// Only column 1 is validated.
        /// </summary>
        private const int HeaderColumnIndexID = 0;
        private const int HeaderColumnIndexValue = 1;
        /// <summary>
        /// Column indexes into both field tables. They must match the order in which InitFieldTable
        /// adds the columns: lower frequency, upper frequency, value, formula, formula value.
        /// </summary>
        private const int TableColumnIndexFormula = 3;
        private const int TableColumnIndexFormulaValue = 4;
        private const int TableColumnIndexValueForFrequencyRange = 2;
        private const int TableColumnIndexLowerFrequency = 0;
        private const int TableColumnIndexUpperFrequency = 1;

        #endregion

        #region private field

        /// <summary>
        /// Text of the table cell that was last entered. ResetContent writes it back when a new
        /// value cannot be parsed or the presenter rejects it. It is only updated when the entered
        /// cell had a non-null value.
        /// </summary>
        private string _rememberContent;
        /// <summary>
        /// The standard currently on screen. FillData compares it against the next standard, so
        /// showing a different standard resets the sort state, while showing the same one keeps it.
        /// </summary>
        private IStandard _shownStandard;
        private Size _minViewSize;
        /// <summary>
        /// Sort state for each table. At most one of the lower/upper pair is active, because the
        /// column-header click handlers set the other one to NoneSort. SortedFieldPoints turns the
        /// pair into a comparer.
        /// </summary>
        private compMethod _sortingMethodEFieldFreqLower;
        private compMethod _sortingMethodEFieldFreqUpper = compMethod.NoneSort;
        private compMethod _sortingMethodHFieldFreqLower;
        private compMethod _sortingMethodHFieldFreqUpper = compMethod.NoneSort;
        /// <summary>
        /// Created lazily by the Helper property, because it needs _presenter, which only exists
        /// after the Presenter setter has run.
        /// </summary>
        private CategoryHelper<Presenter<IStandardView>, IStandardView> _helper;


        /// <summary>
        /// The header editing control that currently has the KeyUp handler attached, plus the
        /// header cell it was shown for. lastEditingControl_KeyUp uses that address to decide which
        /// length limit applies.
        /// </summary>
        private Control _lastEditingControl;
        private System.Drawing.Point _lastEditingControlCellAdresse;
        /// <summary>
        /// Row and column last entered in each table, starting at -1 so the first CellEnter always
        /// runs. A repeated CellEnter on the same cell returns early, so the combo box is not
        /// opened again.
        /// </summary>
        private int _lastColumnEFieldIndex = -1;
        private int _lastColumnHFieldIndex = -1;
        private int _lastRowEFieldIndex = -1;
        private int _lastRowHFieldIndex = -1;

        /// <summary>
        /// Assigned only through the Presenter property setter. Most handlers call it without a
        /// null check, so it must be set before the view loads or receives input.
        /// </summary>
        private StandardViewPresenter _presenter;

        #endregion

        #region Constructor	

        /// <summary>
        /// Grids and columns are built before any handlers are attached, so filling the header rows
        /// in InitView raises no edit events.
        /// </summary>
        public StandardView()
        {
            // Creates the designer controls. InitView relies on them existing.
            InitializeComponent();
            // A visible error text means no standard is shown. The handler then disables the
            // category edit buttons.
            errorText.VisibleChanged += new EventHandler(errorText_VisibleChanged);
            InitView();
            // Leaves out toolbar registration. The toolbar goes through Helper, which captures
            // _presenter on first use, and the presenter can only be assigned through its property
            // setter after this constructor returns.
            InitialRegisterEvents();
        }

        #endregion

        #region private methods

        #region eventhandling

        /// <summary>
        /// Attaches the header, table and toolbar handlers. FillData calls it last, after all cells
        /// are written, so loading values does not count as a user edit.
        /// </summary>
        private void RegisterEvents()
        {
            RegisterHeaderEvents();
            RegisterTableEvents();
            RegisterToolbarEvents();
        }

        /// <summary>
        /// Same as RegisterEvents without the toolbar part, for use in the constructor before a
        /// presenter exists. The first FillData detaches these handlers with DeRegisterEvents
        /// before attaching them again, so each grid event ends up with a single subscription.
        /// </summary>
        private void InitialRegisterEvents()
        {
            RegisterHeaderEvents();
            RegisterTableEvents();
        }

        /// <summary>
        /// Removing a new delegate for the same method and target takes away one matching
        /// subscription. Calling this once per RegisterEvents keeps exactly one handler on each
        /// event.
        /// </summary>
        private void DeRegisterEvents()
        {
            DeRegisterHeaderEvents();
            DeRegisterTableEvents();
            DeRegisterToolbarEvents();
        }

        /// <summary>
        /// Detaches every table handler that RegisterTableEvents attaches. The two lists must stay
        /// in step, or a handler could stay attached twice or not come back.
        /// </summary>
        private void DeRegisterTableEvents()
        {
            tableGridEField.dataGridView1.DoubleClick -= new System.EventHandler(this.EField_DoubleClick);
            tableGridHField.dataGridView1.DoubleClick -= new System.EventHandler(this.HField_DoubleClick);
            tableGridEField.dataGridView1.ColumnHeaderMouseClick -= new DataGridViewCellMouseEventHandler(this.EField_ColumnHeaderMouseClick);
            tableGridHField.dataGridView1.ColumnHeaderMouseClick -= new DataGridViewCellMouseEventHandler(this.HField_ColumnHeaderMouseClick);
            tableGridEField.dataGridView1.CellEnter -= new DataGridViewCellEventHandler(this.EField_CellEnter);
            tableGridEField.dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(this.EField_CellValueChanged);
            tableGridHField.dataGridView1.CellEnter -= new DataGridViewCellEventHandler(this.HField_CellEnter);
            tableGridHField.dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(this.HField_CellValueChanged);
            tableGridEField.dataGridView1.MouseClick -= new MouseEventHandler(this.EField_MouseClick);
            tableGridEField.dataGridView1.KeyDown -= new KeyEventHandler(this.EField_KeyDown);
            tableGridHField.dataGridView1.MouseClick -= new MouseEventHandler(this.HField_MouseClick);
            tableGridHField.dataGridView1.KeyDown -= new KeyEventHandler(this.HField_KeyDown);
            tableGridEField.dataGridView1.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(FieldGrid_EditingControlShowing);
            tableGridHField.dataGridView1.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(FieldGrid_EditingControlShowing);
            tableGridEField.dataGridView1.KeyPress -= new KeyPressEventHandler(dataGridView1_KeyPress);
            tableGridHField.dataGridView1.KeyPress -= new KeyPressEventHandler(dataGridView1_KeyPress);

        }

        /// <summary>
        /// Header counterpart of DeRegisterTableEvents. It must mirror RegisterHeaderEvents handler
        /// for handler.
        /// </summary>
        private void DeRegisterHeaderEvents()
        {
            headerGrid.dataGridView1.MouseClick -= new MouseEventHandler(this.headerGrid_MouseClick);
            headerGrid.dataGridView1.DataError -= new DataGridViewDataErrorEventHandler(this.headerGrid_DataError);
            headerGrid.dataGridView1.CellValidating -= new DataGridViewCellValidatingEventHandler(this.headerGrid_CellValidating);
            headerGrid.dataGridView1.CellValidated -= new DataGridViewCellEventHandler(this.headerGrid_CellValidated);
            headerGrid.dataGridView1.KeyDown -= new KeyEventHandler(this.headerGrid_KeyDown);
            headerGrid.dataGridView1.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);
            headerGrid.dataGridView1.KeyPress -= new KeyPressEventHandler(dataGridView1_KeyPress);

        }

        /// <summary>
        /// Both tables share FieldGrid_EditingControlShowing and dataGridView1_KeyPress. The E and
        /// H handlers differ only in which grid and which field collection they work on.
        /// </summary>
        private void RegisterTableEvents()
        {
            tableGridEField.dataGridView1.DoubleClick += new System.EventHandler(this.EField_DoubleClick);
            tableGridHField.dataGridView1.DoubleClick += new System.EventHandler(this.HField_DoubleClick);
            tableGridEField.dataGridView1.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.EField_ColumnHeaderMouseClick);
            tableGridHField.dataGridView1.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.HField_ColumnHeaderMouseClick);
            tableGridEField.dataGridView1.CellEnter += new DataGridViewCellEventHandler(this.EField_CellEnter);
            tableGridEField.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(this.EField_CellValueChanged);
            tableGridHField.dataGridView1.CellEnter += new DataGridViewCellEventHandler(this.HField_CellEnter);
            tableGridHField.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(this.HField_CellValueChanged);
            tableGridEField.dataGridView1.MouseClick += new MouseEventHandler(this.EField_MouseClick);
            tableGridEField.dataGridView1.KeyDown += new KeyEventHandler(this.EField_KeyDown);
            tableGridHField.dataGridView1.MouseClick += new MouseEventHandler(this.HField_MouseClick);
            tableGridHField.dataGridView1.KeyDown += new KeyEventHandler(this.HField_KeyDown);
            tableGridEField.dataGridView1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(FieldGrid_EditingControlShowing);
            tableGridHField.dataGridView1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(FieldGrid_EditingControlShowing);
            tableGridEField.dataGridView1.KeyPress += new KeyPressEventHandler(dataGridView1_KeyPress);
            tableGridHField.dataGridView1.KeyPress += new KeyPressEventHandler(dataGridView1_KeyPress);


        }

        /// <summary>
        /// headerGrid_CellValidating checks and saves header input. headerGrid_CellValidated then
        /// redraws the header from the model.
        /// </summary>
        private void RegisterHeaderEvents()
        {
            headerGrid.dataGridView1.MouseClick += new MouseEventHandler(this.headerGrid_MouseClick);
            headerGrid.dataGridView1.CellValidating += new DataGridViewCellValidatingEventHandler(this.headerGrid_CellValidating);
            headerGrid.dataGridView1.CellValidated += new DataGridViewCellEventHandler(this.headerGrid_CellValidated);
            headerGrid.dataGridView1.KeyDown += new KeyEventHandler(this.headerGrid_KeyDown);
            headerGrid.dataGridView1.DataError += new DataGridViewDataErrorEventHandler(this.headerGrid_DataError);
            headerGrid.dataGridView1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);
            headerGrid.dataGridView1.KeyPress += new KeyPressEventHandler(dataGridView1_KeyPress);

        }

        /// <summary>
        /// Moves the KeyUp handler from the previous header editing control to the one now shown,
        /// and records the cell being edited. The grid can reuse one editing control for several
        /// cells, so the handler is removed first and then added again.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Returns early, detaching the old handler where a control exists, when the header
            // grid is missing or has no value column yet.
            if (!CheckEditingControlBeforeRegisterKeyUp())
                return;
            //deregister last keyUpEvent
            if (_lastEditingControl != null)
            {
                _lastEditingControl.KeyUp -= new KeyEventHandler(lastEditingControl_KeyUp);
            }
            _lastEditingControl = e.Control;
            // Records the header's current cell, not the sender's. This handler is attached only
            // to the header grid.
            _lastEditingControlCellAdresse = headerGrid.dataGridView1.CurrentCellAddress;

            _lastEditingControl.KeyUp += new KeyEventHandler(lastEditingControl_KeyUp);
        }

        /// <summary>
        /// Returns true only when headerGrid, its inner grid and at least two columns exist. Those
        /// are needed to read the ID and value cells. In every other case it forgets the tracked
        /// editing control.
        /// </summary>
        private bool CheckEditingControlBeforeRegisterKeyUp()
        {

            if (headerGrid == null)
            {
                _lastEditingControl.KeyUp -= new KeyEventHandler(lastEditingControl_KeyUp);
                _lastEditingControl = null;
                _lastEditingControlCellAdresse = new System.Drawing.Point();
                return false;
            }
            if (headerGrid.dataGridView1 == null)
            {
                if (_lastEditingControl != null)
                {
                    _lastEditingControl.KeyUp -= new KeyEventHandler(lastEditingControl_KeyUp);
                    _lastEditingControl = null;
                    _lastEditingControlCellAdresse = new System.Drawing.Point();
                }
                return false;
            }
            if (headerGrid.dataGridView1.Columns.Count <= 1)
            {
                if (_lastEditingControl != null)
                {
                    _lastEditingControl.KeyUp -= new KeyEventHandler(lastEditingControl_KeyUp);
                    _lastEditingControl = null;
                    _lastEditingControlCellAdresse = new System.Drawing.Point();
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adjusts the length limit while the user types a short or long name. For a UserStandard,
        /// text that does not begin with the user prefix is held to the maximum minus the prefix
        /// length once it reaches that length. Text that begins with the prefix may use the full
        /// maximum. Example: a maximum of 40 and a 5-character prefix. 20 unprefixed characters
        /// still get a limit of 40, but at 35 the limit drops to 35. Prefixed text stays at 40.
        /// </summary>
        private void lastEditingControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (_lastEditingControlCellAdresse.Y == HeaderRowIndexLongName && _lastEditingControlCellAdresse.X == HeaderColumnIndexValue)
            {
                // The cell may have left edit mode between KeyDown and KeyUp. Then EditingControl
                // would not belong to this cell.
                if (!headerGrid.dataGridView1.Rows[HeaderRowIndexLongName].Cells[HeaderColumnIndexValue].IsInEditMode)
                    return;
                String currentText = headerGrid.dataGridView1.EditingControl.Text;
                if (_shownStandard.GetType() == typeof(UserStandard))
                {
                    if (!CheckLongnameOfUserPraefix(currentText))
                    {
                        // The tighter limit only applies once the text has reached it. Below that
                        // point the full maximum is set again, so deleting the prefix and retyping
                        // can still change the limit.
                        if (currentText.Length >= (_shownStandard.MaxCharsForLongName - UserStandard.UserPraefix.Length))
                        {
                            headerGrid.SetMaxInputLength(HeaderRowIndexLongName, HeaderColumnIndexValue, _shownStandard.MaxCharsForLongName - UserStandard.UserPraefix.Length);
                            return;
                        }
                    }
                    headerGrid.SetMaxInputLength(HeaderRowIndexLongName, HeaderColumnIndexValue, _shownStandard.MaxCharsForLongName);
                }
                else
                    headerGrid.SetMaxInputLength(HeaderRowIndexLongName, HeaderColumnIndexValue, _shownStandard.MaxCharsForLongName);
            }
            else if (_lastEditingControlCellAdresse.Y == HeaderRowIndexShortName && _lastEditingControlCellAdresse.X == HeaderColumnIndexValue)
            {
                if (!headerGrid.dataGridView1.Rows[HeaderRowIndexShortName].Cells[HeaderColumnIndexValue].IsInEditMode)
                    return;
                String currentText = headerGrid.dataGridView1.EditingControl.Text;
                if (_shownStandard.GetType() == typeof(UserStandard))
                {
                    if (!CheckShortnameOfUserPraefix(currentText))
                    {
                        if (currentText.Length >= (_shownStandard.MaxCharsForShortname - UserStandard.UserPraefixShortName.Length))
                        {
                            headerGrid.SetMaxInputLength(HeaderRowIndexShortName, HeaderColumnIndexValue, _shownStandard.MaxCharsForShortname - UserStandard.UserPraefixShortName.Length);
                            return;
                        }
                    }
                    headerGrid.SetMaxInputLength(HeaderRowIndexShortName, HeaderColumnIndexValue, _shownStandard.MaxCharsForShortname);
                }
                else
                    headerGrid.SetMaxInputLength(HeaderRowIndexShortName, HeaderColumnIndexValue, _shownStandard.MaxCharsForShortname);
            }

        }

        /// <summary>
        /// True only when the text starts with UserStandard.UserPraefix. Null, empty or shorter
        /// text returns false before StartsWith is reached.
        /// </summary>
        private static bool CheckLongnameOfUserPraefix(String str)
        {
            if (string.IsNullOrEmpty(str))
                return false;
            if (str.Length < UserStandard.UserPraefix.Length)
                return false;
            if (str.StartsWith(UserStandard.UserPraefix))
                return true;
            return false;

        }

        /// <summary>
        /// Same test as CheckLongnameOfUserPraefix, for the short-name prefix.
        /// </summary>
        private static bool CheckShortnameOfUserPraefix(String str)
        {
            if (string.IsNullOrEmpty(str))
                return false;
            if (str.Length < UserStandard.UserPraefixShortName.Length)
                return false;
            if (str.StartsWith(UserStandard.UserPraefixShortName))
                return true;
            return false;

        }

        /// <summary>
        /// Both tables share one TextBox editing control across columns. The numeric-only key
        /// filter is therefore added for columns 2 and 4 (value and formula value) and removed
        /// again when a different text column is edited.
        /// </summary>
        private void FieldGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control == null)
                return;
            DataGridViewX dataGridView = sender as DataGridViewX;
            if (dataGridView != null)
            {
                int indexColumn = dataGridView.CurrentCellAddress.X;
                TextBox textBox = e.Control as TextBox;
                if (textBox != null)
                {
                    if (4 == indexColumn || 2 == indexColumn)
                    {
                        textBox.KeyPress += new KeyPressEventHandler(tb_KeyPress);
                    }
                    else
                    {
                        textBox.KeyPress -= new KeyPressEventHandler(tb_KeyPress);
                    }
                }
            }
        }

        /// <summary>
        /// Leaves the key decision to the helper, which gets the current text and selection so it
        /// can judge the text the key would produce.
        /// </summary>
        private void tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox == null)
                return;
            ValidatingKeyPressHelper.OnKeyPressOnlyNumericValues(e, textBox.Text, textBox.SelectionStart, textBox.SelectionLength);
        }

        /// <summary>
        /// Rewrites the header from _shownStandard after a value-cell edit. The cell then shows the
        /// stored value (with the frequency split into display value and unit) instead of the raw
        /// input.
        /// </summary>
        private void headerGrid_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == HeaderColumnIndexID)
                return;
            FillHeaderData(_shownStandard);
        }

        /// <summary>
        /// Leaves Cancel false, so a data error does not hold the user in the cell.
        /// </summary>
        private void headerGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = false;
        }

        /// <summary>
        /// Only the value column is checked. Names go straight to the presenter. Frequencies are
        /// first parsed into a value and a unit from the cell's formatted text. Setting e.Cancel
        /// keeps focus in the cell. CancelEdit also puts the old value back.
        /// </summary>
        private void headerGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex != HeaderColumnIndexValue)
                return;
            string message = string.Empty;
            bool isUpdated = true;
            // Starts as OK so that only the long-name path, which fills it from the presenter, can
            // cancel the edit through a dialog answer.
            DialogResult resultMessageBox = DialogResult.OK;
            switch (e.RowIndex)
            {
                case HeaderRowIndexShortName:
                    isUpdated = _presenter.ChangeShortName(e.FormattedValue as string, out message);
                    break;
                case HeaderRowIndexLongName:
                    isUpdated = _presenter.ChangeLongName(e.FormattedValue as string, out message, out resultMessageBox);
                    break;
                case HeaderRowIndexStartFrequencyEField:
                    // InitHeader put a CustomCombinedSIUnitCell in this row. If the cell is of
                    // another type, the edit is accepted without parsing.
                    CustomCombinedSIUnitCell eFieldStartFrequenceCell = headerGrid.dataGridView1.Rows[e.RowIndex].Cells[HeaderColumnIndexValue] as CustomCombinedSIUnitCell;
                    if (eFieldStartFrequenceCell == null)
                        return;
                    CombinedSIUnitValueAndUnitPair valueAndUnitPair = eFieldStartFrequenceCell.ExtractCellValueWithUnit(e.FormattedValue as string);
                    // Text that cannot be parsed into a value with a unit cancels the edit and
                    // restores the previous text, without an error message.
                    if (valueAndUnitPair == null)
                    {
                        e.Cancel = true;
                        headerGrid.dataGridView1.CancelEdit();
                        return;
                    }
                    isUpdated = _presenter.ChangeStartFrequencyEField(valueAndUnitPair.UnitValue, valueAndUnitPair.Unit, out message);
                    break;
                case HeaderRowIndexStartFrequencyHField:
                    CustomCombinedSIUnitCell hFieldStartFrequenceCell = headerGrid.dataGridView1.Rows[e.RowIndex].Cells[HeaderColumnIndexValue] as CustomCombinedSIUnitCell;
                    if (hFieldStartFrequenceCell == null)
                        return;
                    CombinedSIUnitValueAndUnitPair valueAndUnitPairHField = hFieldStartFrequenceCell.ExtractCellValueWithUnit(e.FormattedValue as string);
                    if (valueAndUnitPairHField == null)
                    {
                        e.Cancel = true;
                        headerGrid.dataGridView1.CancelEdit();
                        return;
                    }
                    isUpdated = _presenter.ChangeStartFrequencyHField(valueAndUnitPairHField.UnitValue, valueAndUnitPairHField.Unit, out message);
                    break;
                default:
                    break;
            }

            // A non-OK answer to the presenter's long-name dialog throws away the typed text. The
            // message check below still runs.
            if (resultMessageBox != DialogResult.OK)
            {
                e.Cancel = true;
                headerGrid.dataGridView1.CancelEdit();
            }

            // A rejected change keeps the cell in edit mode and shows the presenter's reason.
            // Unlike the dialog case, the typed text stays for correction.
            if (!isUpdated)
            {
                e.Cancel = true;
                MessageBoxView messageBoxView = new MessageBoxView(message, LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                messageBoxView.ShowDialog();
            }
        }

        /// <summary>
        /// Reacts only when the text becomes visible, which ShowItem does for a null standard.
        /// Hiding it leaves the buttons alone.
        /// </summary>
        private void errorText_VisibleChanged(object sender, EventArgs e)
        {
            if (!errorText.Visible)
                return;
            Helper.DisableAllCategoryEditButtons();
        }

        #region Datagridview Events

        /// <summary>
        /// Runs once per newly entered cell. It applies read-only mode, marks the E table as
        /// active, remembers the cell's text for ResetContent, and, when editing is allowed, opens
        /// the formula combo box immediately so one click shows the choices.
        /// </summary>
        private void EField_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (_lastColumnEFieldIndex == e.ColumnIndex && _lastRowEFieldIndex == e.RowIndex)
                return;
            _lastColumnEFieldIndex = e.ColumnIndex;
            _lastRowEFieldIndex = e.RowIndex;

            bool iseditAllowed = _presenter.IsEditAllowed();
            SetColumnsReadOnlyMode(!iseditAllowed);
            SetSelectionColor(false, true, false);
            // An empty cell leaves _rememberContent at its earlier text.
            if (tableGridEField.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {

                _rememberContent = tableGridEField.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                if (e.ColumnIndex == TableColumnIndexFormula)
                {
                    if (_presenter.IsEditAllowed())
                    {
                        tableGridEField.dataGridView1.BeginEdit(true);
                        // The cast is done before the edit-mode check, and DroppedDown is only set
                        // when BeginEdit actually entered edit mode.
                        DataGridViewComboBoxEditingControl control = (DataGridViewComboBoxEditingControl)tableGridEField.dataGridView1.EditingControl;
                        if (tableGridEField.dataGridView1.IsCurrentCellInEditMode)
                        {
                            control.DroppedDown = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Negative row indexes come from header-row changes, not from a field point.
        /// </summary>
        private void EField_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            PerformTableChanged(tableGridEField.dataGridView1, e, _shownStandard.EField);
        }

        /// <summary>
        /// Same flow as EField_CellEnter for the H table. Here the H table is marked active after
        /// the combo box is handled rather than before.
        /// </summary>
        private void HField_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (_lastColumnHFieldIndex == e.ColumnIndex && _lastRowHFieldIndex == e.RowIndex)
                return;
            _lastColumnHFieldIndex = e.ColumnIndex;
            _lastRowHFieldIndex = e.RowIndex;

            bool iseditAllowed = _presenter.IsEditAllowed();
            SetColumnsReadOnlyMode(!iseditAllowed);
            if (tableGridHField.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {

                _rememberContent = tableGridHField.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                if (e.ColumnIndex == TableColumnIndexFormula)
                {
                    if (_presenter.IsEditAllowed())
                    {
                        tableGridHField.dataGridView1.BeginEdit(true);
                        DataGridViewComboBoxEditingControl control = (DataGridViewComboBoxEditingControl)tableGridHField.dataGridView1.EditingControl;
                        if (tableGridHField.dataGridView1.IsCurrentCellInEditMode)
                        {
                            control.DroppedDown = true;
                        }
                    }
                }
            }
            SetSelectionColor(false, false, true);
        }

        private void HField_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            PerformTableChanged(tableGridHField.dataGridView1, e, _shownStandard.HField);
        }

        /// <summary>
        /// Turns one edited table cell into a presenter change for the entry stored in the row's
        /// Tag. Each changeable column replaces one field and passes every other field of the entry
        /// through unchanged. Unparsable input restores _rememberContent without a message. A
        /// rejected change shows the presenter's message, if there is one, and restores the text.
        /// </summary>
        private void PerformTableChanged(DataGridView grid, DataGridViewCellEventArgs e, IFieldPointEntryCollection fieldpointCollection)
        {
            string message = string.Empty;
            IFieldPointEntry entry = grid.Rows[e.RowIndex].Tag as IFieldPointEntry;
            // Rows beyond the collection, or rows filled without a Tag, have no entry to change.
            if (entry == null)
                return;
            bool isChanged = false;
            DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (cell == null)
                return;
            switch (e.ColumnIndex)
            {
                case TableColumnIndexUpperFrequency:
                    CustomCombinedSIUnitCell frequencyCell = cell as CustomCombinedSIUnitCell;
                    if (frequencyCell == null)
                        return;
                    // Parses the cell's own text. If no unit was typed, the unit currently shown
                    // for the entry is used. For example, "150" typed where "150 kHz" was shown
                    // keeps kHz.
                    CombinedSIUnitValueAndUnitPair valueAndUnitPair = frequencyCell.ExtractCellValueWithUnit();
                    if (valueAndUnitPair == null)
                    {
                        ResetContent(frequencyCell);
                        return;
                    }
                    ICombinedSIUnit frequencyUnit = valueAndUnitPair.Unit;
                    if (valueAndUnitPair.Unit == null)
                        frequencyUnit = ShownEntryHelper.Instance.ShownFreqUnit(entry.Frequency, entry.FrequencyUnit);
                    isChanged = _presenter.ChangeFieldPointEntry(entry, fieldpointCollection, valueAndUnitPair.UnitValue, frequencyUnit, entry.ValueForFrequencyRange, entry.ValueForFrequencyRangeUnit, entry.Formula, entry.FormulaValue, out message);
                    break;
                case TableColumnIndexValueForFrequencyRange:
                    // The unit of this column depends on which table the grid belongs to.
                    // GetUnitForTable can only answer for the two ItemTableGridView parents.
                    ItemTableGridView table = grid.Parent as ItemTableGridView;
                    if (table == null)
                    {
                        ResetContent(cell);
                        return;
                    }
                    double valueForFrequencyRange;
                    // Parsed with the current culture. The value is passed in the table's display
                    // unit, the same unit FillTableData converted into.
                    if (!double.TryParse((string)cell.Value, out valueForFrequencyRange))
                    {
                        ResetContent(cell);
                        return;
                    }
                    isChanged = _presenter.ChangeFieldPointEntry(entry, fieldpointCollection, entry.StopFrequency, entry.StopFrequencyUnit, valueForFrequencyRange, GetUnitForTable(table), entry.Formula, entry.FormulaValue, out message);
                    break;
                case TableColumnIndexFormula:
                    // An empty cell is mapped from the empty string. FieldFrequencyFormulaHelper
                    // decides which formula that gives.
                    FieldFrequencyFormula formula = FieldFrequencyFormulaHelper.GetFormulaOutOfString(cell.Value == null ? string.Empty : cell.Value.ToString());
                    isChanged = _presenter.ChangeFieldPointEntry(entry, fieldpointCollection, entry.StopFrequency, entry.StopFrequencyUnit, entry.ValueForFrequencyRange, entry.ValueForFrequencyRangeUnit, formula, entry.FormulaValue, out message);
                    break;
                case TableColumnIndexFormulaValue:
                    float formulaValue;
                    if (!float.TryParse((string)cell.Value, out formulaValue))
                    {
                        ResetContent(cell);
                        return;
                    }
                    isChanged = _presenter.ChangeFieldPointEntry(entry, fieldpointCollection, entry.StopFrequency, entry.StopFrequencyUnit, entry.ValueForFrequencyRange, entry.ValueForFrequencyRangeUnit, entry.Formula, formulaValue, out message);
                    break;
                // The lower-frequency column is read-only and has no case, so nothing happens for
                // it.
                default:
                    return;
            }

            if (!isChanged)
            {
                // An empty message means nothing is shown to the user, but the cell is still
                // restored.
                if (message != string.Empty)
                {
                    MessageBoxView messageBoxView = new MessageBoxView(message, LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    messageBoxView.ShowDialog();
                }
                ResetContent(cell);
            }
        }

        /// <summary>
        /// Writing Value raises CellValueChanged again. The handler then runs PerformTableChanged
        /// with the old text, which sends it to the presenter once more.
        /// </summary>
        private void ResetContent(DataGridViewCell cell)
        {
            cell.Value = _rememberContent;
        }

        /// <summary>
        /// Re-evaluates edit rights on every key, so a change of user or standard takes effect
        /// before the next edit starts.
        /// </summary>
        private void headerGrid_KeyDown(object sender, KeyEventArgs e)
        {

            bool iseditAllowed = _presenter.IsEditAllowed();
            SetColumnsReadOnlyMode(!iseditAllowed);
        }

        /// <summary>
        /// Delete removes the selected E rows, after confirmation, when editing is allowed.
        /// Otherwise it narrows the selection down to one row.
        /// </summary>
        private void EField_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (_presenter.IsEditAllowed())
                {
                    RemoveSelectedRowsInEField(tableGridEField.dataGridView1);
                    return;
                }
                TableGridClearSelection(tableGridEField.dataGridView1);
            }
        }

        /// <summary>
        /// H-table counterpart of EField_KeyDown.
        /// </summary>
        private void HField_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (_presenter.IsEditAllowed())
                {
                    RemoveSelectedRowsInHField(tableGridHField.dataGridView1);
                    return;
                }
                TableGridClearSelection(tableGridHField.dataGridView1);
            }
        }

        /// <summary>
        /// Ends any cell edit first, so a half-typed value is committed before the dialog works on
        /// the entry.
        /// </summary>
        private void EField_DoubleClick(object sender, EventArgs e)
        {
            TableGridHelper.EndEdit(sender);
            ShowStandardEditFieldView(tableGridEField.dataGridView1, _shownStandard.EField);
        }

        private void HField_DoubleClick(object sender, EventArgs e)
        {
            TableGridHelper.EndEdit(sender);
            ShowStandardEditFieldView(tableGridHField.dataGridView1, _shownStandard.HField);
        }


        /// <summary>
        /// Clicking the lower or upper frequency header toggles that column's sort and clears the
        /// other. The presenter then refreshes the data, and FillData keeps these fields because
        /// the same standard is shown. Other columns do not sort.
        /// </summary>
        private void EField_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            switch (e.ColumnIndex)
            {
                case TableColumnIndexLowerFrequency:
                    _sortingMethodEFieldFreqLower = TableGridHelper.ToggleSortMethod(_sortingMethodEFieldFreqLower);
                    _sortingMethodEFieldFreqUpper = compMethod.NoneSort;
                    _presenter.RefreshDataFilling();
                    break;
                case TableColumnIndexUpperFrequency:
                    _sortingMethodEFieldFreqUpper = TableGridHelper.ToggleSortMethod(_sortingMethodEFieldFreqUpper);
                    _sortingMethodEFieldFreqLower = compMethod.NoneSort;
                    _presenter.RefreshDataFilling();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// H-table counterpart of EField_ColumnHeaderMouseClick, with its own sort fields.
        /// </summary>
        private void HField_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            switch (e.ColumnIndex)
            {
                case TableColumnIndexLowerFrequency:
                    _sortingMethodHFieldFreqLower = TableGridHelper.ToggleSortMethod(_sortingMethodHFieldFreqLower);
                    _sortingMethodHFieldFreqUpper = compMethod.NoneSort;
                    _presenter.RefreshDataFilling();
                    break;
                case TableColumnIndexUpperFrequency:
                    _sortingMethodHFieldFreqUpper = TableGridHelper.ToggleSortMethod(_sortingMethodHFieldFreqUpper);
                    _sortingMethodHFieldFreqLower = compMethod.NoneSort;
                    _presenter.RefreshDataFilling();
                    break;
                default:
                    break;
            }
        }

        private void HField_MouseClick(object sender, MouseEventArgs e)
        {
            bool iseditAllowed = _presenter.IsEditAllowed();
            SetColumnsReadOnlyMode(!iseditAllowed);
        }

        private void EField_MouseClick(object sender, MouseEventArgs e)
        {
            bool iseditAllowed = _presenter.IsEditAllowed();
            SetColumnsReadOnlyMode(!iseditAllowed);
        }

        /// <summary>
        /// A click in the header marks it as the active grid and clears the active look of both
        /// tables.
        /// </summary>
        private void headerGrid_MouseClick(object sender, MouseEventArgs e)
        {
            SetSelectionColor(true, false, false);
            bool iseditAllowed = _presenter.IsEditAllowed();
            SetColumnsReadOnlyMode(!iseditAllowed);
        }

        #endregion

        #region Datagridview Contextmenu events

        /// <summary>
        /// Shared by both context menus. When editing is not allowed the menu is cancelled, but its
        /// items are still updated. The sender tells which table and which item set to use.
        /// </summary>
        private void contextMenuStripTableGrid_Opening(object sender, CancelEventArgs e)
        {
            if (!_presenter.IsEditAllowed())
                e.Cancel = true;

            if (sender.Equals(cMStrip_TableGridEField))//tableGridEField
            {
                SetContextMenuTableGrid(tableGridEField.dataGridView1, ContextItem_EField_edit, ContextItem_EField_remove, ContextItem_EField_addNew);
            }
            else if (sender.Equals(cMStrip_TableGridHField))//tableGridHField
            {
                SetContextMenuTableGrid(tableGridHField.dataGridView1, ContextItem_HField_edit, ContextItem_HField_remove, ContextItem_HField_addNew);
            }
        }

        /// <summary>
        /// Enables items by selection size. With no row selected only Add is enabled. With one row
        /// Add, Edit and Remove are enabled. With several rows Add and Remove are enabled, and Edit
        /// is not.
        /// </summary>
        private static void SetContextMenuTableGrid(DataGridView dataGrid, ToolStripItem editItem, ToolStripItem removeItem, ToolStripItem addNewItem)
        {
            switch (dataGrid.SelectedRows.Count)
            {
                case 0:
                    editItem.Enabled = false;
                    removeItem.Enabled = false;
                    addNewItem.Enabled = true;
                    break;
                case 1:
                    editItem.Enabled = true;
                    removeItem.Enabled = true;
                    addNewItem.Enabled = true;
                    break;
                default:// > 1
                    editItem.Enabled = false;
                    removeItem.Enabled = true;
                    addNewItem.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// The new entry goes into the E field. The E table is then shown as active.
        /// </summary>
        private void ContextItem_EField_addNew_Click(object sender, EventArgs e)
        {
            ShowStandardAddFieldView(_shownStandard.EField);
            SetSelectionColor(false, true, false);
        }

        private void ContextItem_EField_edit_Click(object sender, EventArgs e)
        {
            ShowStandardEditFieldView(tableGridEField.dataGridView1, _shownStandard.EField);
        }

        private void ContextItem_EField_remove_Click(object sender, EventArgs e)
        {
            RemoveSelectedRowsInEField(tableGridEField.dataGridView1);
        }

        private void ContextItem_HField_edit_Click(object sender, EventArgs e)
        {
            ShowStandardEditFieldView(tableGridHField.dataGridView1, _shownStandard.HField);
        }

        private void ContextItem_HField_addNew_Click(object sender, EventArgs e)
        {
            ShowStandardAddFieldView(_shownStandard.HField);
            SetSelectionColor(false, false, true);
        }

        private void ContextItem_HField_remove_Click(object sender, EventArgs e)
        {
            RemoveSelectedRowsInHField(tableGridHField.dataGridView1);
        }

        #endregion

        #endregion

        #region init

        /// <summary>
        /// Order matters: header rows and table columns must exist before LocalizeView writes
        /// captions into them.
        /// </summary>
        private void InitView()
        {
            InitHeader();
            InitTables();
            InitErrorText();
        }

        /// <summary>
        /// Makes the message fill the control and sit centred, replacing the designer's auto-sized
        /// label.
        /// </summary>
        private void InitErrorText()
        {
            errorText.AutoSize = false;
            errorText.Dock = System.Windows.Forms.DockStyle.Fill;
            errorText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// The E table starts out shown as active and the H table as inactive.
        /// </summary>
        private void InitTables()
        {
            InitFieldTable(tableGridEField.dataGridView1);
            InitFieldTable(tableGridHField.dataGridView1);
            TableGridHelper.ShowTableAsActive(tableGridEField.dataGridView1, true);
            TableGridHelper.ShowTableAsActive(tableGridHField.dataGridView1, false);

        }

        /// <summary>
        /// Builds the five columns in the order the TableColumnIndex constants expect. Both
        /// frequency columns hold value-and-unit cells. Only the lower frequency column is
        /// read-only from the start. The formula column is a combo box listing one string for every
        /// FieldFrequencyFormula value, and it and the formula value column cannot be sorted by the
        /// grid.
        /// </summary>
        private void InitFieldTable(DataGridView grid)
        {
            UnitTextBoxColumn<CustomCombinedSIUnitCell> dataGridViewLowerFrequenceColumn = new UnitTextBoxColumn<CustomCombinedSIUnitCell>();
            dataGridViewLowerFrequenceColumn.Name = "Lower Frequency";
            dataGridViewLowerFrequenceColumn.ReadOnly = true;
            grid.Columns.Add(dataGridViewLowerFrequenceColumn);

            UnitTextBoxColumn<CustomCombinedSIUnitCell> dataGridViewUpperFrequenceColumn = new UnitTextBoxColumn<CustomCombinedSIUnitCell>();
            dataGridViewUpperFrequenceColumn.Name = "Upper Frequency";
            grid.Columns.Add(dataGridViewUpperFrequenceColumn);

            DataGridViewTextBoxColumn dataGridViewMeasureValueColumn = new DataGridViewTextBoxColumn();
            dataGridViewMeasureValueColumn.Name = "value";
            grid.Columns.Add(dataGridViewMeasureValueColumn);
            DataGridViewComboBoxCell cboxColumnTemplate = new DataGridViewComboBoxCell();
            foreach (FieldFrequencyFormula formula in Enum.GetValues(typeof(FieldFrequencyFormula)))
                cboxColumnTemplate.Items.Add(FieldFrequencyFormulaHelper.GetFormulaString(formula));

            DataGridViewColumn dataGridViewFormulaColumn = new DataGridViewColumn(cboxColumnTemplate);
            dataGridViewFormulaColumn.Name = "formula";
            dataGridViewFormulaColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            grid.Columns.Add(dataGridViewFormulaColumn);

            DataGridViewTextBoxColumn dataGridViewFormulaValueColumn = new DataGridViewTextBoxColumn();
            dataGridViewFormulaValueColumn.Name = "formulaValue";
            dataGridViewFormulaValueColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            grid.Columns.Add(dataGridViewFormulaValueColumn);
            // Column 2 is the value column. It takes up the remaining width.
            grid.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Creates the four header rows. Both start frequency rows get a CustomCombinedSIUnitCell
        /// in the value column (Cells[1] is that column), which headerGrid_CellValidating relies on
        /// when it casts.
        /// </summary>
        private void InitHeader()
        {
            headerGrid.dataGridView1.Rows.Add(CountHeaderRows);
            headerGrid.dataGridView1.CausesValidation = true;
            headerGrid.dataGridView1.Rows[HeaderRowIndexStartFrequencyEField].Cells[1] = new CustomCombinedSIUnitCell();
            headerGrid.dataGridView1.Rows[HeaderRowIndexStartFrequencyHField].Cells[HeaderColumnIndexValue] = new CustomCombinedSIUnitCell();

            TableGridHelper.ShowTableAsActive(headerGrid.dataGridView1, false);
        }

        /// <summary>
        /// Sets every visible text from LanguagePicker IDs. The rows and columns must already
        /// exist, so InitView must have run.
        /// </summary>
        public void LocalizeView()
        {
            Text = LanguagePicker.Instance.GetValueForID("ID_StandardText");
            LocalizeHeader();
            LocalizeTable();
            LocalizeTableGridContexMenu();
            LocalizeErrorText();
        }

        private void LocalizeTableGridContexMenu()
        {
            //Contextmenu for Efield and HField
            ContextItem_EField_addNew.Text = LanguagePicker.Instance.GetValueForID("ID_ContextAddNewItem");
            ContextItem_EField_edit.Text = LanguagePicker.Instance.GetValueForID("ID_ContextEditItem");
            ContextItem_EField_remove.Text = LanguagePicker.Instance.GetValueForID("ID_ContextRemoveItem");

            ContextItem_HField_addNew.Text = LanguagePicker.Instance.GetValueForID("ID_ContextAddNewItem");
            ContextItem_HField_edit.Text = LanguagePicker.Instance.GetValueForID("ID_ContextEditItem");
            ContextItem_HField_remove.Text = LanguagePicker.Instance.GetValueForID("ID_ContextRemoveItem");
        }

        private void LocalizeErrorText()
        {
            errorText.Text = LanguagePicker.Instance.GetValueForID("ID_NoSingleItem");
        }

        private void LocalizeTable()
        {
            tableGridEField.Title = LanguagePicker.Instance.GetValueForID("ID_StandardTableEFieldTitel");
            tableGridHField.Title = LanguagePicker.Instance.GetValueForID("ID_StandardTableHFieldTitel");
            // The value column header gets the table's unit appended in brackets, for example
            // "Value [unit]", using the same unit the values are converted into.
            LocalizeFieldTableColumns(tableGridEField, GetUnitForTable(tableGridEField));
            LocalizeFieldTableColumns(tableGridHField, GetUnitForTable(tableGridHField));
            InitTableColumnHeaderHeight();
        }

        private void InitTableColumnHeaderHeight()
        {
            TableGridHelper.SetHeaderHeigthToAutoSize(tableGridEField.dataGridView1);
            TableGridHelper.SetHeaderHeigthToAutoSize(tableGridHField.dataGridView1);
        }

        /// <summary>
        /// Maps each table to its level unit: DezibelMicroWattVoltPerMeter for the E table and
        /// DezibelAmperePerMeter for the H table. Any other grid view throws ArgumentException.
        /// </summary>
        private ILevelUnit GetUnitForTable(ItemTableGridView table)
        {
            if (table == tableGridEField)
                return UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.DezibelMicroWattVoltPerMeter);
            if (table == tableGridHField)
                return UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.DezibelAmperePerMeter);
            throw new ArgumentException("No correct Unit found");
        }

        private void LocalizeFieldTableColumns(ItemTableGridView table, ILevelUnit unit)
        {
            table.dataGridView1.Columns[TableColumnIndexLowerFrequency].HeaderText = LanguagePicker.Instance.GetValueForID("ID_StandardTableLowerFrequency");
            table.dataGridView1.Columns[TableColumnIndexUpperFrequency].HeaderText = LanguagePicker.Instance.GetValueForID("ID_StandardTableUpperFrequency");
            table.dataGridView1.Columns[TableColumnIndexValueForFrequencyRange].HeaderText = LanguagePicker.Instance.GetValueForID("ID_StandardTableValue") + " [" + unit + "]";
            table.dataGridView1.Columns[TableColumnIndexFormula].HeaderText = LanguagePicker.Instance.GetValueForID("ID_StandardTableFormula");
            table.dataGridView1.Columns[TableColumnIndexFormulaValue].HeaderText = LanguagePicker.Instance.GetValueForID("ID_StandardTableFormulaValue");

        }

        private void LocalizeHeader()
        {
            headerGrid.Title = LanguagePicker.Instance.GetValueForID("ID_StandardHeaderTitel");
            headerGrid.dataGridView1.Rows[HeaderRowIndexShortName].Cells[HeaderColumnIndexID].Value = LanguagePicker.Instance.GetValueForID("ID_StandardShortname");
            headerGrid.dataGridView1.Rows[HeaderRowIndexLongName].Cells[HeaderColumnIndexID].Value = LanguagePicker.Instance.GetValueForID("ID_StandardLongname");
            headerGrid.dataGridView1.Rows[HeaderRowIndexStartFrequencyEField].Cells[HeaderColumnIndexID].Value = LanguagePicker.Instance.GetValueForID("ID_StandardStartFrequencyEField");
            headerGrid.dataGridView1.Rows[HeaderRowIndexStartFrequencyHField].Cells[HeaderColumnIndexID].Value = LanguagePicker.Instance.GetValueForID("ID_StandardStartFrequencyHField");
        }

        #endregion

        #region override methods

        /// <summary>
        /// The presenter is told before the base load runs, so anything it shows during OnViewReady
        /// is already in place when Load handlers fire.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // notify presenter that the view is now ready/initialized
            _presenter.OnViewReady();
            base.OnLoad(e);
        }

        /// <summary>
        /// for toggling button status and accelerator keys on visible-change
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // The toolbar is only updated while the presenter is active.
            if (!_presenter.IsActive)
                return;
            Helper.VisibleChanged();
        }

        #endregion

        #endregion

        #region IStandardView Member

        /// <summary>
        /// Exposes the presenter's work item. It needs the presenter to be set.
        /// </summary>
        public WorkItem ViewWorkItem
        {
            get { return _presenter.WorkItem; }
        }

        /// <summary>
        /// Shows given item in the view
        /// </summary>
        /// <param name="standard">item to be shown</param>
        public void ShowItem(IStandard standard, ILevelUnit shownLimitValueAtStartUnit)
        {
            // With no standard, the layout is hidden and the "no single item" text is shown.
            // Handlers are detached so the empty grids do not react, and the background uses the
            // editable colour.
            _mainLayoutPanel.Visible = standard == null ? false : true;
            errorText.Visible = standard == null ? true : false;
            if (standard == null)
            {
                DeRegisterEvents();
                SetBackgroundColor(true);
                return;
            }
            FillData(standard, shownLimitValueAtStartUnit);

        }

        /// <summary>
        /// Loads a standard while a wait form is shown. Handlers are detached while cells are
        /// written, so the fills do not reach the presenter as edits. Read-only mode, colours and
        /// table sizes are then set, and the handlers attached again. A different standard resets
        /// sorting to ascending by upper frequency.
        /// </summary>
        private void FillData(IStandard standard, ILevelUnit shownLimitValueAtStartUnit)
        {
            WaitFormHelper waitform = new WaitFormHelper(this.ParentForm);
            if (_shownStandard != standard)
            {
                _sortingMethodEFieldFreqLower = compMethod.NoneSort;
                _sortingMethodEFieldFreqUpper = compMethod.SortAscending;
                _sortingMethodHFieldFreqLower = compMethod.NoneSort;
                _sortingMethodHFieldFreqUpper = compMethod.SortAscending;
            }
            this._shownStandard = standard;
            DeRegisterEvents();
            FillHeaderData(standard);
            FillTableData(standard, shownLimitValueAtStartUnit);
            bool iseditAllowed = _presenter.IsEditAllowed();
            SetColumnsReadOnlyMode(!iseditAllowed);
            SetBackgroundColor(iseditAllowed);
            SetTableGridScrollBar();
            RegisterEvents();
            waitform.WaitFormClose();
        }

        /// <summary>
        /// The row count of each table is adjusted first, so FillTableData can index Rows[row] for
        /// every entry. The unit parameter is not used for the values, which take each table's
        /// fixed unit.
        /// </summary>
        private void FillTableData(IStandard standard, ILevelUnit shownLimitValueAtStopUnit)
        {
            if (standard == null)
                return;
            CorrectTableViewEntries(standard);
            FillTableData(tableGridEField, standard.EField, _sortingMethodEFieldFreqLower, _sortingMethodEFieldFreqUpper);
            FillTableData(tableGridHField, standard.HField, _sortingMethodHFieldFreqLower, _sortingMethodHFieldFreqUpper);
        }

        /// <summary>
        /// Sets both tables to size columns by displayed cells, and has the helper match each
        /// table's row count to the number of field points.
        /// </summary>
        private void CorrectTableViewEntries(IStandard standard)
        {
            //possible only for EField und HField
            int countOfEFieldPoints = standard.EField.Count;
            int countOfHFieldPoints = standard.HField.Count;
            tableGridEField.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            tableGridHField.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            TableGridHelper.CorrectTableViewEntries(countOfEFieldPoints, tableGridEField.dataGridView1);
            TableGridHelper.CorrectTableViewEntries(countOfHFieldPoints, tableGridHField.dataGridView1);
        }

        /// <summary>
        /// No selection opens the add dialog, and one selection opens the edit dialog for the entry
        /// in rowIndex's Tag. Several selected rows do nothing, which matches the disabled Edit
        /// menu item.
        /// </summary>
        private void EditFieldEntry(DataGridView tableView, int rowIndex, IFieldPointEntryCollection fieldCollection)
        {

            switch (tableView.SelectedRows.Count)
            {
                case 0:
                    ShowStandardAddFieldView(fieldCollection);
                    break;
                case 1:
                    StandardEditView.StandardEditView standardEditView = new StandardEditView.StandardEditView(tableView.Rows[rowIndex].Tag as IFieldPointEntry, _shownStandard, fieldCollection);
                    standardEditView.ShowDialog();
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Writes the entries into existing rows in sorted order. Any open edit is dropped first,
        /// so it cannot overwrite the new values. Frequencies are shown as value, space, unit. The
        /// value is converted to the table's level unit and shown with up to 9 decimals. For
        /// example, 12.3456789012 shows as "12.3456789", and trailing zeros are dropped.
        /// </summary>
        private void FillTableData(ItemTableGridView table, IFieldPointEntryCollection items, compMethod sortingFreqLower, compMethod sortingFreqUpper)
        {
            int row = 0;
            table.dataGridView1.CancelEdit();
            table.dataGridView1.EndEdit();
            List<IFieldPointEntry> list = new List<IFieldPointEntry>();
            // The collection is copied to a list so it can be sorted without changing the model's
            // order.
            foreach (IFieldPointEntry entry in items)
            {
                list.Add(entry);
            }
            list = SortedFieldPoints(sortingFreqLower, sortingFreqUpper, list);
            ILevelUnit displayUnit = GetUnitForTable(table);
            foreach (IFieldPointEntry entry in list)
            {
                table.dataGridView1.Rows[row].Tag = entry;
                // HeaderColumnIndexID and HeaderColumnIndexValue are 0 and 1, the same indexes as
                // the lower and upper frequency columns. GetItemTableGridViewForClipboard later
                // splits this text at its space.
                table.dataGridView1.Rows[row].Cells[HeaderColumnIndexID].Value = entry.StartFrequency.ToString("0.##################################################") + " " + entry.StartFrequencyUnit;
                table.dataGridView1.Rows[row].Cells[HeaderColumnIndexValue].Value = entry.StopFrequency.ToString("0.##################################################") + " " + entry.StopFrequencyUnit;
                double valueForFrequencyRange = SrmUnitConverter.Convert(entry.ValueForFrequencyRange, entry.ValueForFrequencyRangeUnit, displayUnit);
                table.dataGridView1.Rows[row].Cells[TableColumnIndexValueForFrequencyRange].Value = valueForFrequencyRange.ToString("0.#########");
                table.dataGridView1.Rows[row].Cells[TableColumnIndexFormula].Value = FieldFrequencyFormulaHelper.GetFormulaString(entry.Formula);
                table.dataGridView1.Rows[row].Cells[TableColumnIndexFormulaValue].Value = entry.FormulaValue;
                row++;
            }
        }

        /// <summary>
        /// Help function to create a sorted Listof IFieldPoints.
        /// Possibilities to set sortmethod
        /// </summary>
        /// <param name="sortMethodLower">SortMethod that are used to sort the LowerFrequency</param>
        /// <param name="sortMethodUpper">SortMethod that are used to sort the UpperFrequency</param>
        /// <param name="fieldPointEntries">Unsorted set of IFieldPoints</param>
        /// <returns>Return a Sorted List of IFieldPoints</returns>
        private List<IFieldPointEntry> SortedFieldPoints(compMethod sortMethodLower, compMethod sortMethodUpper, List<IFieldPointEntry> fieldPointEntries)
        {
            // The lower-frequency setting wins. Only when it is NoneSort is the upper one used.
            // When both are NoneSort the list is sorted ascending by lower frequency, so the table
            // always has a defined order.
            switch (sortMethodLower)
            {
                case compMethod.SortAscending:
                    //sort fieldList default
                    fieldPointEntries.Sort(FrequencyPointComparer<IFieldPointEntry>.CompareIStandardTableFrequencyPointsLower);
                    break;
                case compMethod.SortDescending:
                    fieldPointEntries.Sort(FrequencyPointComparer<IFieldPointEntry>.CompareIStandardTableFrequencyPointsLowerDescending);
                    break;
                case compMethod.NoneSort:
                    switch (sortMethodUpper)
                    {
                        case compMethod.SortAscending:
                            fieldPointEntries.Sort(FrequencyPointComparer<IFieldPointEntry>.CompareIStandardTableFrequencyPointsUpper);
                            break;
                        case compMethod.SortDescending:
                            fieldPointEntries.Sort(FrequencyPointComparer<IFieldPointEntry>.CompareIStandardTableFrequencyPointsUpperDescending);
                            break;
                        case compMethod.NoneSort:
                            fieldPointEntries.Sort(FrequencyPointComparer<IFieldPointEntry>.CompareIStandardTableFrequencyPointsLower);
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
            return fieldPointEntries;
        }

        /// <summary>
        /// Refills the header from the model. Any open edit is dropped first, so it is not
        /// committed over the new values. Length limits are reset to the plain maxima. The start
        /// frequencies go through ShownEntryHelper, which picks the value and unit to display. The
        /// header's minimum size then grows to fit the new content.
        /// </summary>
        private void FillHeaderData(IStandard standard)
        {
            if (standard == null)
                return;

            headerGrid.dataGridView1.CancelEdit();
            headerGrid.dataGridView1.EndEdit();
            SetMaxInputForCells();
            // Header rows only exist after InitHeader. The guard avoids indexing an empty grid.
            if (headerGrid.dataGridView1.Rows.Count > 0)
            {
                headerGrid.dataGridView1.Rows[HeaderRowIndexShortName].Cells[HeaderColumnIndexValue].Value = standard.ShortName;
                headerGrid.dataGridView1.Rows[HeaderRowIndexLongName].Cells[HeaderColumnIndexValue].Value = standard.LongName;

                //set unit for startFrequency is unit of standard.EField
                //return values are a combinedSIUnit but the value is correct set to get right unit and then to catch the value
                headerGrid.dataGridView1.Rows[HeaderRowIndexStartFrequencyEField].Cells[HeaderColumnIndexValue].Value = ShownEntryHelper.Instance.ShownFreqValue(standard.EField.Startfrequency, standard.EField.StartFrequencyUnit) + " "
                    + ShownEntryHelper.Instance.ShownFreqUnit(standard.EField.Startfrequency, standard.EField.StartFrequencyUnit);
                headerGrid.dataGridView1.Rows[HeaderRowIndexStartFrequencyHField].Cells[HeaderColumnIndexValue].Value = ShownEntryHelper.Instance.ShownFreqValue(standard.HField.Startfrequency, standard.HField.StartFrequencyUnit) + " "
                    + ShownEntryHelper.Instance.ShownFreqUnit(standard.HField.Startfrequency, standard.HField.StartFrequencyUnit);
                Size size = headerGrid.GetNeededSize();
                headerGrid.MinimumSize = size;
            }

        }

        /// <summary>
        /// Sets the plain maxima with no prefix allowance. lastEditingControl_KeyUp tightens them
        /// while a UserStandard name is typed.
        /// </summary>
        private void SetMaxInputForCells()
        {
            if (_shownStandard == null)
                return;
            headerGrid.SetMaxInputLength(HeaderRowIndexLongName, HeaderColumnIndexValue, _shownStandard.MaxCharsForLongName);
            headerGrid.SetMaxInputLength(HeaderRowIndexShortName, HeaderColumnIndexValue, _shownStandard.MaxCharsForShortname);
        }
        #endregion

        #region IProvideCopyToClipboardData Member

        /// <summary>
        /// Builds three clipboard tables in screen order. The header grid is copied as it is. Each
        /// field table first goes through GetItemTableGridViewForClipboard, so its values and units
        /// land in separate columns.
        /// </summary>
        public CopyToClipboardData GetClipboardData()
        {
            CopyToClipboardData data = new CopyToClipboardData();
            CopyToClipboardDataTable table = CopyToClipboardTableCreator.CreateTable(headerGrid.Title, headerGrid.dataGridView1, false);
            data.Tables.Add(table);
            CopyToClipboardDataTable tableEfield = CopyToClipboardTableCreator.CreateTable(tableGridEField.Title, GetItemTableGridViewForClipboard(tableGridEField.dataGridView1), true);
            data.Tables.Add(tableEfield);
            CopyToClipboardDataTable tableHfield = CopyToClipboardTableCreator.CreateTable(tableGridHField.Title, GetItemTableGridViewForClipboard(tableGridHField.dataGridView1), true);
            data.Tables.Add(tableHfield);
            return data;
        }

        /// <summary>
        /// Copies a five-column field table into a new seven-column grid and splits each frequency
        /// cell at its space into a value column and a unit column. For example, "9000 kHz" becomes
        /// "9000" and "kHz". Other cells are copied unchanged. Any exception, such as a null cell
        /// or a cell without a space, returns the original grid instead.
        /// </summary>
        private DataGridView GetItemTableGridViewForClipboard(DataGridViewX view)
        {
            ItemTableGridView tableForClipboard = new ItemTableGridView();

            //index for columns of itemtablegridview
            int indexLowerFrequenzyValueColumn = 0;
            int indexLowerFrequenzyUnitColumn = 1;
            int indexUpperFrequenzyValueColumn = 2;
            int indexUpperFrequenzyUnitColumn = 3;
            int indexValueColumn = 4;
            int indexFormulaColumn = 5;
            int indexValueColumnFormulaColumn = 6;
            int indexValueForSplitString = 0;
            int indexUnitForSplitString = 1;


            // Unit column headers read as the localized unit caption followed by the frequency
            // column's header in square brackets.
            String FrequencyUnitColumnHeaderText;
            try
            {
                //put Frequenzy Unit Header Text together
                FrequencyUnitColumnHeaderText = LanguagePicker.Instance.GetValueForID("ID_UnitValueUnit") + "[";
                tableForClipboard.dataGridView1.Columns.Add("", view.Columns[0].HeaderText);
                tableForClipboard.dataGridView1.Columns.Add("", FrequencyUnitColumnHeaderText + view.Columns[0].HeaderText + "]");
                tableForClipboard.dataGridView1.Columns.Add("", view.Columns[1].HeaderText);
                tableForClipboard.dataGridView1.Columns.Add("", FrequencyUnitColumnHeaderText + view.Columns[1].HeaderText + "]");
                tableForClipboard.dataGridView1.Columns.Add("", view.Columns[2].HeaderText);
                tableForClipboard.dataGridView1.Columns.Add("", view.Columns[3].HeaderText);
                tableForClipboard.dataGridView1.Columns.Add("", view.Columns[4].HeaderText);
                // Rows are created up front to match the source, so the loop can index Rows[i].
                tableForClipboard.dataGridView1.Rows.Add(view.Rows.Count);

                for (int i = 0; i < view.Rows.Count; i++)
                {
                    string cellValue = view[0, i].Value.ToString();
                    string[] strHelper = cellValue.Split(new char[] { ' ' });
                    tableForClipboard.dataGridView1.Rows[i].Cells[indexLowerFrequenzyValueColumn].Value = strHelper[indexValueForSplitString];
                    tableForClipboard.dataGridView1.Rows[i].Cells[indexLowerFrequenzyUnitColumn].Value = strHelper[indexUnitForSplitString];

                    cellValue = view[1, i].Value.ToString();
                    strHelper = cellValue.Split(new char[] { ' ' });
                    tableForClipboard.dataGridView1.Rows[i].Cells[indexUpperFrequenzyValueColumn].Value = strHelper[indexValueForSplitString];
                    tableForClipboard.dataGridView1.Rows[i].Cells[indexUpperFrequenzyUnitColumn].Value = strHelper[indexUnitForSplitString];
                    tableForClipboard.dataGridView1.Rows[i].Cells[indexValueColumn].Value = view.Rows[i].Cells[2].Value;
                    tableForClipboard.dataGridView1.Rows[i].Cells[indexFormulaColumn].Value = view.Rows[i].Cells[3].Value;
                    tableForClipboard.dataGridView1.Rows[i].Cells[indexValueColumnFormulaColumn].Value = view.Rows[i].Cells[4].Value;
                }
            }
            catch (Exception)
            {
                return view;
            }

            return tableForClipboard.dataGridView1;
        }


        #endregion

        #region IRegisterToolbarEvents Member

        /// <summary>
        /// Called through IRegisterToolbarEvents and from RegisterEvents. Both go through the
        /// lazily created Helper.
        /// </summary>
        public void RegisterToolbarEvents()
        {
            Helper.Register();
        }

        public void DeRegisterToolbarEvents()
        {
            Helper.DeRegister();
        }

        /// <summary>
        /// Opens the edit dialog for the first selected row of each table that is shown as active.
        /// The H table is checked after the E table, so if both were active both dialogs would open
        /// in turn.
        /// </summary>
        public void EditEntryPoint()
        {
            int index = 0;
            if (TableGridHelper.IsTableActive(tableGridEField.dataGridView1))
            {
                index = tableGridEField.dataGridView1.SelectedRows[0].Index;
                EditFieldEntry(tableGridEField.dataGridView1, index, _shownStandard.EField);
                SetSelectionColor(false, true, false);
            }
            if (TableGridHelper.IsTableActive(tableGridHField.dataGridView1))
            {
                index = tableGridHField.dataGridView1.SelectedRows[0].Index;
                EditFieldEntry(tableGridHField.dataGridView1, index, _shownStandard.HField);
                SetSelectionColor(false, false, true);
            }
        }

        /// <summary>
        /// Fills the label above the E table with where the standard is stored.
        /// </summary>
        public void SetStorageInformation(string storageName)
        {
            _lblStorageName.Text = storageName;
        }

        /// <summary>
        /// If either table has no selected row, the user is asked which field the new entry belongs
        /// to. Otherwise the add dialog opens for the active table. An exception from the dialogs
        /// is logged and does not reach the caller.
        /// </summary>
        public void AddNewEntryPoint()
        {
            try
            {
                if (tableGridHField.dataGridView1.SelectedRows.Count == 0 || tableGridEField.dataGridView1.SelectedRows.Count == 0)
                {
                    switch (AskForTable())
                    {
                        case StandardTableType.HField:
                            ShowStandardAddFieldView(_shownStandard.HField);
                            SetSelectionColor(false, false, true);
                            break;
                        case StandardTableType.EField:
                            ShowStandardAddFieldView(_shownStandard.EField);
                            SetSelectionColor(false, true, false);
                            break;
                        default:
                            break;
                    }
                }
                else//selection for hField and Efield
                {
                    if (TableGridHelper.IsTableActive(tableGridEField.dataGridView1))
                    {
                        ShowStandardAddFieldView(_shownStandard.EField);
                    }
                    if (TableGridHelper.IsTableActive(tableGridHField.dataGridView1))
                    {
                        ShowStandardAddFieldView(_shownStandard.HField);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.WriteException(e);
            }
        }

        /// <summary>
        /// Only one table is handled: the E table if it is active, otherwise the H table.
        /// </summary>
        public void DeleteEntryPoint()
        {
            if (TableGridHelper.IsTableActive(tableGridEField.dataGridView1))
            {
                RemoveSelectedRowsInEField(tableGridEField.dataGridView1);
            }
            else if (TableGridHelper.IsTableActive(tableGridHField.dataGridView1))
            {
                RemoveSelectedRowsInHField(tableGridHField.dataGridView1);
            }
        }

        /// <summary>
        /// Cancelling the dialog yields Undefined, which AddNewEntryPoint ignores.
        /// </summary>
        private StandardTableType AskForTable()
        {
            AskForTableForm askForTable = new AskForTableForm();

            if (askForTable.ShowDialog() == DialogResult.OK)
                return askForTable.Table;

            return StandardTableType.Undefined;
        }

        /// <summary>
        /// Removes every selected E row after a confirmation. The message shows the count when more
        /// than one entry is selected, for example "3 " plus the plural texts. A progress form
        /// advances once per entry while the presenter removes it, and then the row at the last
        /// enumerated index is selected again.
        /// </summary>
        private void RemoveSelectedRowsInEField(DataGridView dataGridView)
        {
            int index = 0;
            List<IFieldPointEntry> entryList = new List<IFieldPointEntry>();
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                entryList.Add(row.Tag as IFieldPointEntry);
                // Keeps the index of the last row in SelectedRows enumeration order. That row is
                // selected again after removal.
                index = row.Index;
            }
            string message = string.Empty;
            if (entryList.Count > 1)
                message = entryList.Count.ToString() + " " + LanguagePicker.Instance.GetValueForID("ID_ItemsRemoveMessage") + " " + LanguagePicker.Instance.GetValueForID("ID_RemoveItemsConfirmationMessage");
            else
                message = LanguagePicker.Instance.GetValueForID("ID_ItemRemoveMessage") + " " + LanguagePicker.Instance.GetValueForID("ID_RemoveItemConfirmationMessage");
            MessageBoxView messageBoxView = new MessageBoxView(message, LanguagePicker.Instance.GetValueForID("ID_RemoveItemsTitle"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (messageBoxView.ShowDialog() == DialogResult.Cancel)
                return;
            Cursor.Current = Cursors.WaitCursor;
            DeleteItemsAnimationViewForm animationForm = new DeleteItemsAnimationViewForm(entryList.Count);
            animationForm.Show();
            foreach (IFieldPointEntry entry in entryList)
            {
                _presenter.RemoveStandardEFieldPointEntry(entry);
                animationForm.PerformStep();
            }
            TableGridHelper.SetSelectionRow(index, tableGridEField.dataGridView1);
            animationForm.Close();
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Same as RemoveSelectedRowsInEField for the H field, except that it does nothing at all
        /// when no row is selected.
        /// </summary>
        private void RemoveSelectedRowsInHField(DataGridView dataGridView)
        {
            int index = 0;
            if (dataGridView.SelectedRows.Count > 0)
            {
                List<IFieldPointEntry> entryList = new List<IFieldPointEntry>();
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    entryList.Add(row.Tag as IFieldPointEntry);
                    index = row.Index;
                }
                string message = string.Empty;
                if (entryList.Count > 1)
                    message = entryList.Count.ToString() + " " + LanguagePicker.Instance.GetValueForID("ID_ItemsRemoveMessage") + " " + LanguagePicker.Instance.GetValueForID("ID_RemoveItemsConfirmationMessage");
                else
                    message = LanguagePicker.Instance.GetValueForID("ID_ItemRemoveMessage") + " " + LanguagePicker.Instance.GetValueForID("ID_RemoveItemConfirmationMessage");
                MessageBoxView messageBoxView = new MessageBoxView(message, LanguagePicker.Instance.GetValueForID("ID_RemoveItemsTitle"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (messageBoxView.ShowDialog() == DialogResult.Cancel)
                    return;
                Cursor.Current = Cursors.WaitCursor;
                DeleteItemsAnimationViewForm animationForm = new DeleteItemsAnimationViewForm(entryList.Count);
                animationForm.Show();
                foreach (IFieldPointEntry entry in entryList)
                {
                    _presenter.RemoveStandardHFieldPointEntry(entry);
                    animationForm.PerformStep();
                }
                TableGridHelper.SetSelectionRow(index, tableGridHField.dataGridView1);
                animationForm.Close();
                Cursor.Current = Cursors.Arrow;
            }
        }

        #endregion

        #region Scrolling

        /// <summary>
        /// Sets the minimum sizes of both tables. If together, plus padding, they do not fit the
        /// available height, the E table is held to half of it. For example, a maximum of 400 and
        /// padding of 20 gives 200 - 10 = 190. The H table is held to its own maximum. Neither goes
        /// below the height GetNeededSize gives for CountHeaderRows rows. Returns the combined
        /// size: the wider width and the summed heights plus padding.
        /// </summary>
        private Size SetTableGridScrollBar()
        {

            int MaximumHeight = TableGridHelper.GetTableGridMaxHeightForSingleTableGrid(tableGridEField);
            Size MinimumSizeTableGridEField = TableGridHelper.GetTableGridMinimumSizeForSingleTableGrid(tableGridEField);
            Size MinimumSizeTableGridHField = TableGridHelper.GetTableGridMinimumSizeForSingleTableGrid(tableGridHField);
            if ((MinimumSizeTableGridEField.Height + MinimumSizeTableGridHField.Height + Infrastructure.Interface.Constants.Globals.TablePaddingHeight) >= MaximumHeight)
            {
                Size minimumSizeEF = MinimumSizeTableGridEField;

                int maximuchangedSieEF = System.Convert.ToInt32((MaximumHeight / 2)) - System.Convert.ToInt32((Infrastructure.Interface.Constants.Globals.TablePaddingHeight / 2));

                if (minimumSizeEF.Height > maximuchangedSieEF)
                    minimumSizeEF.Height = maximuchangedSieEF;
                // The lower bound is checked after the cap, so the needed height for those rows
                // wins if it is larger than half the space.
                if (minimumSizeEF.Height < tableGridEField.GetNeededSize(CountHeaderRows).Height)
                {
                    Size size = tableGridEField.GetNeededSize(CountHeaderRows);
                    minimumSizeEF.Height = size.Height;
                }
                MinimumSizeTableGridEField = minimumSizeEF;
                Size minimumSizeHF = MinimumSizeTableGridHField;

                int maximumHeightHField = TableGridHelper.GetTableGridMaxHeightForSingleTableGrid(tableGridHField);
                if (minimumSizeHF.Height > maximumHeightHField)
                    minimumSizeHF.Height = maximumHeightHField;
                if (minimumSizeHF.Height < tableGridHField.GetNeededSize(CountHeaderRows).Height)
                    minimumSizeHF.Height = tableGridHField.GetNeededSize(CountHeaderRows).Height;

                MinimumSizeTableGridHField = minimumSizeHF;
            }
            tableGridEField.MinimumSize = MinimumSizeTableGridEField;
            tableGridHField.MinimumSize = MinimumSizeTableGridHField;

            int width = MinimumSizeTableGridHField.Width > MinimumSizeTableGridEField.Width ? MinimumSizeTableGridHField.Width : MinimumSizeTableGridEField.Width;
            int height = MinimumSizeTableGridEField.Height + MinimumSizeTableGridHField.Height + Infrastructure.Interface.Constants.Globals.TablePaddingHeight;
            return new Size(width, height);
        }

        #endregion

        #region Help functions

        /// <summary>
        /// Applies one read-only state to the header value column and every editable table column.
        /// Each column is written only when its state differs. The lower frequency column is not
        /// touched and stays read-only.
        /// </summary>
        private void SetColumnsReadOnlyMode(bool isReadonly)
        {
            if (headerGrid.dataGridView1.Columns[HeaderColumnIndexValue].ReadOnly != isReadonly)
            {
                headerGrid.dataGridView1.Columns[HeaderColumnIndexValue].ReadOnly = isReadonly;
            }
            SetTableColumnsReadOnlyMode(tableGridEField, isReadonly);
            SetTableColumnsReadOnlyMode(tableGridHField, isReadonly);
        }

        /// <summary>
        /// Also switches the formula combo boxes' drop-down button, so read-only formula cells do
        /// not look editable.
        /// </summary>
        private static void SetTableColumnsReadOnlyMode(ItemTableGridView table, bool isReadOnly)
        {
            if (table.dataGridView1.Columns[TableColumnIndexUpperFrequency].ReadOnly != isReadOnly)
            {
                table.dataGridView1.Columns[TableColumnIndexUpperFrequency].ReadOnly = isReadOnly;
            }
            if (table.dataGridView1.Columns[TableColumnIndexValueForFrequencyRange].ReadOnly != isReadOnly)
            {
                table.dataGridView1.Columns[TableColumnIndexValueForFrequencyRange].ReadOnly = isReadOnly;
            }
            if (table.dataGridView1.Columns[TableColumnIndexFormula].ReadOnly != isReadOnly)
            {
                table.dataGridView1.Columns[TableColumnIndexFormula].ReadOnly = isReadOnly;
            }
            SetDisableComboboxColumn(table.dataGridView1, isReadOnly);
            if (table.dataGridView1.Columns[TableColumnIndexFormulaValue].ReadOnly != isReadOnly)
            {
                table.dataGridView1.Columns[TableColumnIndexFormulaValue].ReadOnly = isReadOnly;
            }
        }

        #region Combobox Helper

        /// <summary>
        /// DisplayStyleForCurrentCellOnly is turned off so the style is drawn in every row. Nothing
        /// means no button, and DropDownButton means the button is shown.
        /// </summary>
        private static void SetDisableComboboxColumn(DataGridView dgv, bool isDisable)
        {
            foreach (DataGridViewRow row in dgv.Rows)
            {
                DataGridViewComboBoxCell comboBoxCell = row.Cells[TableColumnIndexFormula] as DataGridViewComboBoxCell;
                if (comboBoxCell != null)
                {
                    comboBoxCell.DisplayStyleForCurrentCellOnly = false;
                    if (isDisable)
                    {
                        comboBoxCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;

                    }
                    else
                    {
                        comboBoxCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Exactly the grids passed as true are drawn as active. IsTableActive later reads that
        /// state to decide which table toolbar commands act on.
        /// </summary>
        private void SetSelectionColor(bool headerSelection, bool eFieldSelection, bool hFieldSelection)
        {
            TableGridHelper.ShowTableAsActive(headerGrid.dataGridView1, headerSelection);
            TableGridHelper.ShowTableAsActive(tableGridEField.dataGridView1, eFieldSelection);
            TableGridHelper.ShowTableAsActive(tableGridHField.dataGridView1, hFieldSelection);
        }

        /// <summary>
        /// Opens the modal add dialog for the given field collection of the shown standard.
        /// </summary>
        private void ShowStandardAddFieldView(IFieldPointEntryCollection fieldCollection)
        {
            StandardAddView standardAddView = new StandardAddView(_shownStandard, fieldCollection);
            standardAddView.ShowDialog();
        }

        /// <summary>
        /// Does nothing when editing is not allowed. Without a selection the index defaults to 0,
        /// but EditFieldEntry then takes the add path because no row is selected.
        /// </summary>
        private void ShowStandardEditFieldView(DataGridView tableView, IFieldPointEntryCollection fieldCollection)
        {
            if (!_presenter.IsEditAllowed())
                return;
            int index;
            if (tableView.SelectedRows.Count == 0)
                index = 0;
            else
                index = tableView.SelectedRows[0].Index;
            EditFieldEntry(tableView, index, fieldCollection);
        }

        #endregion

        /// <summary>
        /// deselect all lines in a datagridview if the Delete button was pressed and nothing would be removed
        /// </summary>
        /// <param name="dataGrid"></param>
        private void TableGridClearSelection(DataGridView dataGrid)
        {
            // Keeps only the last row in SelectedRows enumeration order selected. With no
            // selection, row 0 is selected.
            int index = 0;
            foreach (DataGridViewRow row in dataGrid.SelectedRows)
            {
                index = row.Index;
            }
            dataGrid.ClearSelection();
            dataGrid.Rows[index].Selected = true;
        }

        /// <summary>
        /// sets edit mode and background color for the current user
        /// </summary>
        /// <param name="isJalvanorUser">for differentiate if user is allowed to edit</param>
        public void UserChanged(bool isJalvanorUser)
        {
            // A UserStandard is always editable, whatever the user. Any other standard is editable
            // only for the user type passed in.
            if (typeof(UserStandard) == _shownStandard.GetType())
            {
                SetColumnsReadOnlyMode(false);
                SetBackgroundColor(true);
            }
            else
            {
                SetColumnsReadOnlyMode(!isJalvanorUser);
                SetBackgroundColor(isJalvanorUser);
            }
        }

        /// <summary>
        /// Light grey (247,247,247) marks the view and table cells as editable, darker grey
        /// (224,224,224) as read-only. The header grid keeps its own colours.
        /// </summary>
        private void SetBackgroundColor(bool IsEditAllowedColor)
        {
            if (IsEditAllowedColor)
            {
                BackColor = Color.FromArgb(247, 247, 247);
                foreach (DataGridViewColumn col in tableGridEField.dataGridView1.Columns)
                {
                    col.DefaultCellStyle.BackColor = Color.FromArgb(247, 247, 247);
                }
                foreach (DataGridViewColumn col in tableGridHField.dataGridView1.Columns)
                {
                    col.DefaultCellStyle.BackColor = Color.FromArgb(247, 247, 247);
                }
            }
            else
            {
                BackColor = Color.FromArgb(224, 224, 224);
                foreach (DataGridViewColumn col in tableGridEField.dataGridView1.Columns)
                {
                    col.DefaultCellStyle.BackColor = Color.FromArgb(224, 224, 224);
                }
                foreach (DataGridViewColumn col in tableGridHField.dataGridView1.Columns)
                {
                    col.DefaultCellStyle.BackColor = Color.FromArgb(224, 224, 224);
                }
            }
        }

        /// <summary>
        /// calf from Presenter
        /// </summary>
        public void EndEditMode()
        {
            // Ends editing in all three grids, so pending cell input is committed or dropped
            // before the presenter acts.
            TableGridHelper.EndEditModeForTables(headerGrid, tableGridEField, tableGridHField);
        }


        /// <summary>
        /// Updates the table minimum sizes first, then combines the needed sizes of header, both
        /// tables and the storage label. Twice the horizontal padding is added, one share for each
        /// side.
        /// </summary>
        public System.Drawing.Size GetMinScrollSize()
        {
            SetTableGridScrollBar();

            _minViewSize = TableGridMinimumSizeHelper.GetMinimumViewSize(headerGrid.GetNeededSize(), tableGridEField.GetNeededSize(CountHeaderRows), tableGridHField.GetNeededSize(CountHeaderRows), _lblStorageName.Height);
            _minViewSize.Width += (2 * Infrastructure.Interface.Constants.Globals.TablePaddingWidth); // aditional padding
            return _minViewSize;

        }
        #region IProvideCopyToClipboardData Member


        public bool IsClipboardDataAvailable
        {
            get
            {
                // Whether anything can be copied depends on all three grids, not only the focused
                // one.
                return ProvideCopyToClipboardDataHelper.ClipboardDataAvailable(headerGrid.dataGridView1, tableGridHField.dataGridView1, tableGridEField.dataGridView1);

            }
        }
        #endregion

        /// <summary>
        /// Character code 3 is what Ctrl+C produces as a key character. Any grid then copies the
        /// whole view through GetClipboardData.
        /// </summary>
        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            char charCode = ((char)e.KeyChar);
            switch ((int)charCode)
            {
                case 3:// ctr-c
                    CopyToClipboardManager.CopyDataToClipboard(this);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Created on first access with the presenter and all three grids. Accessing it before the
        /// presenter is set would hand the helper a null presenter.
        /// </summary>
        public CategoryHelper<Presenter<IStandardView>, IStandardView> Helper
        {
            get
            {
                if (_helper == null)
                {
                    _helper = new CategoryHelper<Presenter<IStandardView>, IStandardView>(_presenter, headerGrid.dataGridView1, tableGridEField.dataGridView1, tableGridHField.dataGridView1);
                }
                return _helper;
            }
        }

        /// <summary>
        /// [CreateNew] makes the dependency container create a new presenter and inject it through
        /// this setter. The setter also connects the presenter back to this view.
        /// </summary>
        [CreateNew]
        public StandardViewPresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }

        /// <summary>
        /// When disposing, the view is removed from its work item, the presenter is disposed, and
        /// then the designer components. Each step checks for null first.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // remove view from workitem
                if (_presenter != null && _presenter.WorkItem != null)
                {
                    _presenter.WorkItem.Items.Remove(this);
                }

                if (_presenter != null)
                {
                    // tell presenter to do some memory cleanup
                    _presenter.Dispose();
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }

    #endregion
}
