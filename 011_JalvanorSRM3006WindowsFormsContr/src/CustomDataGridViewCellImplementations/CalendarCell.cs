using System;
using System.Windows.Forms;

namespace Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewCellImplementations
{
    /// <summary>
    /// Grid cell holding a date, edited with a date picker.
    /// </summary>
    public class CalendarCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalendarCell"/> class; dates are shown in
        /// the short date pattern.
        /// </summary>
        public CalendarCell()
        {
            Style.Format = "d";
        }

        /// <summary>
        /// Hands the cell's date to the picker; a cell without a date starts at today.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            var control = DataGridView.EditingControl as CalendarEditingControl;
            if (control == null)
            {
                return;
            }

            object value = Value;
            DateTime date;
            if (value is DateTime)
            {
                control.Value = (DateTime)value;
            }
            else if (value != null && DateTime.TryParse(value.ToString(), out date))
            {
                control.Value = date;
            }
            else
            {
                control.Value = DateTime.Today;
            }
        }

        public override Type EditType
        {
            get { return typeof(CalendarEditingControl); }
        }

        public override Type ValueType
        {
            get { return typeof(DateTime); }
        }

        public override object DefaultNewRowValue
        {
            get { return DateTime.Today; }
        }
    }

    /// <summary>
    /// Date picker used by CalendarCell as editing control.
    /// </summary>
    public class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        private DataGridView _dataGridView;
        private bool _valueChanged;
        private int _rowIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="CalendarEditingControl"/> class.
        /// </summary>
        public CalendarEditingControl()
        {
            Format = DateTimePickerFormat.Short;
        }

        #region Implementation of IDataGridViewEditingControl

        /// <summary>
        /// The picked date in the short date pattern.
        /// </summary>
        public object EditingControlFormattedValue
        {
            get { return Value.ToShortDateString(); }
            set
            {
                DateTime date;
                if (value is string && DateTime.TryParse((string)value, out date))
                {
                    Value = date;
                }
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            CalendarForeColor = dataGridViewCellStyle.ForeColor;
            CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        public int EditingControlRowIndex
        {
            get { return _rowIndex; }
            set { _rowIndex = value; }
        }

        /// <summary>
        /// The picker keeps the keys it needs to change the date.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public DataGridView EditingControlDataGridView
        {
            get { return _dataGridView; }
            set { _dataGridView = value; }
        }

        public bool EditingControlValueChanged
        {
            get { return _valueChanged; }
            set { _valueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        #endregion

        /// <summary>
        /// Tells the grid that the cell has changed.
        /// </summary>
        protected override void OnValueChanged(EventArgs eventargs)
        {
            _valueChanged = true;
            if (EditingControlDataGridView != null)
            {
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }
            base.OnValueChanged(eventargs);
        }
    }
}
