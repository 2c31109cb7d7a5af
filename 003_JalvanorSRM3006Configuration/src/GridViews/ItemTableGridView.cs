using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// Titled grid of the table data of an item, e.g. its calibration points. The item view adds
    /// the columns.
    /// </summary>
    public partial class ItemTableGridView : UserControl
    {
        #region Fields

        /// <summary>
        /// Longest input per column, keyed by column index.
        /// </summary>
        private readonly Dictionary<int, int> _maxInputLengths = new Dictionary<int, int>();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemTableGridView"/> class.
        /// </summary>
        public ItemTableGridView()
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
        /// Limits the number of characters that can be typed into the cells of a column.
        /// </summary>
        /// <param name="columnIndex">The column.</param>
        /// <param name="maxLength">The longest input.</param>
        public void SetMaxInputLength(int columnIndex, int maxLength)
        {
            _maxInputLengths[columnIndex] = maxLength;
        }

        /// <summary>
        /// Gives the text box that edits a cell the longest input set for its column.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            TextBox textBox = e.Control as TextBox;
            if (textBox == null || dataGridView1.CurrentCell == null)
            {
                return;
            }

            int maxLength;
            if (_maxInputLengths.TryGetValue(dataGridView1.CurrentCell.ColumnIndex, out maxLength))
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
