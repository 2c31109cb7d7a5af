using System.Data;

namespace SRMInterchange
{
    /// <summary>
    /// Table of strings for the clipboard. Its columns start with dummy names, which are written
    /// as empty headers, until RenameColumn gives them a header text.
    /// </summary>
    public class CopyToClipboardDataTable : DataTable
    {
        private const string DummyColumnNamePrefix = "__CopyToClipboardDummyColumn";

        /// <summary>
        /// Initializes a new instance of the <see cref="CopyToClipboardDataTable"/> class.
        /// </summary>
        /// <param name="tableName">name written above the table</param>
        /// <param name="numberColumns">number of string columns</param>
        public CopyToClipboardDataTable(string tableName, int numberColumns)
            : base(tableName)
        {
            for (int i = 0; i < numberColumns; i++)
            {
                Columns.Add(DummyColumnNamePrefix + i, typeof(string));
            }
        }

        /// <summary>
        /// Gives a column its header text. An empty text or one another column already has keeps
        /// the dummy name, so the header stays empty.
        /// </summary>
        public void RenameColumn(int columnIndex, string columnName)
        {
            if (string.IsNullOrEmpty(columnName) || Columns.Contains(columnName))
            {
                return;
            }

            Columns[columnIndex].ColumnName = columnName;
        }

        /// <summary>
        /// Returns true for a column name that was never replaced by a header text.
        /// </summary>
        public static bool IsDummyColumnName(string columnName)
        {
            return columnName != null && columnName.StartsWith(DummyColumnNamePrefix);
        }
    }
}
