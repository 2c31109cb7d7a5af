using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// Titled grid of the header data of an item: one row per property, the property name in the
    /// first column and its value in the second.
    /// </summary>
    public partial class ItemHeaderGridView : UserControl
    {
        #region Fields

        /// <summary>
        /// Longest input per cell, keyed by row and column index.
        /// </summary>
        private readonly Dictionary<Point, int> _maxInputLengths = new Dictionary<Point, int>();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemHeaderGridView"/> class.
        /// </summary>
        public ItemHeaderGridView()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The title shown above the grid.
        /// </summary>
        public string Title
        {
            get { return _titleLabel.Text; }
            set { _titleLabel.Text = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The size needed to show the title and all rows and columns of the grid.
        /// </summary>
        public Size GetNeededSize()
        {
            return ItemGridViewSizeHelper.GetNeededSize(_titleLabel, dataGridView1, ItemGridViewSizeHelper.GetRowsHeight(dataGridView1));
        }

        /// <summary>
        /// The size needed to show the title, the columns and the given number of rows.
        /// </summary>
        /// <param name="rowCount">The number of rows to show.</param>
        public Size GetNeededSize(int rowCount)
        {
            return ItemGridViewSizeHelper.GetNeededSize(_titleLabel, dataGridView1, rowCount * dataGridView1.RowTemplate.Height);
        }

        /// <summary>
        /// Limits the number of characters that can be typed into a cell.
        /// </summary>
        /// <param name="rowIndex">The row of the cell.</param>
        /// <param name="columnIndex">The column of the cell.</param>
        /// <param name="maxLength">The longest input.</param>
        public void SetMaxInputLength(int rowIndex, int columnIndex, int maxLength)
        {
            _maxInputLengths[new Point(rowIndex, columnIndex)] = maxLength;
        }

        /// <summary>
        /// Gives the text box that edits a cell the longest input set for that cell.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            TextBox textBox = e.Control as TextBox;
            if (textBox == null || dataGridView1.CurrentCell == null)
            {
                return;
            }

            int maxLength;
            if (_maxInputLengths.TryGetValue(new Point(dataGridView1.CurrentCell.RowIndex, dataGridView1.CurrentCell.ColumnIndex), out maxLength))
            {
                textBox.MaxLength = maxLength;
            }
            else
            {
                textBox.MaxLength = 32767;
            }
        }

        #endregion
    }
}
