/*
 * Turns the rows of a DataGridView into a CopyToClipboardDataTable of strings, using each cell's
 * formatted display text. The public overloads check the grid, optionally collect header texts,
 * and pass the column count, rows and names to a private builder, which creates the table, renames
 * its columns when names were given and then copies the rows. The split variant widens the table
 * by one column for each flagged grid column, so a value and its unit fill two cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace SRMInterchange.Helper
{
    public static class CopyToClipboardTableCreator
    {
        private static CopyToClipboardDataTable CreateTable(string tableName, int numberColumns, DataGridViewRowCollection data)
        {
            return CreateTable(tableName, numberColumns, data, null);
        }
        
        private static CopyToClipboardDataTable CreateTable(string tablename, int numberColumns, DataGridViewRowCollection data, string[] columnNames)
        {
            // Returns null when names are given but their count differs from numberColumns.
            if (columnNames != null && columnNames.Length != numberColumns)
            {
                return null;
            }

            CopyToClipboardDataTable copyToClipboardDataTable = new CopyToClipboardDataTable(tablename, numberColumns);

            if (columnNames != null)
            {
                for (int i = 0; i < numberColumns; i++)
                {
                    copyToClipboardDataTable.RenameColumn(i, columnNames[i]);
                }
            }

            // With no rows the table still comes back, holding only its columns.
            if (data == null)
            {
                return copyToClipboardDataTable;
            }

            foreach (DataGridViewRow row in data)
            {
                // Rows whose cell count differs from numberColumns are skipped, so no row lands
                // shifted in the table.
                if (row.Cells.Count == numberColumns)
                {
                    string[] rowValues = new string[row.Cells.Count];

                    for (int j = 0; j < row.Cells.Count; j++)
                    {
                        rowValues[j] = row.Cells[j].FormattedValue.ToString();
                    }

                    copyToClipboardDataTable.Rows.Add(rowValues);
                }
            }

            return copyToClipboardDataTable;
        }

        public static CopyToClipboardDataTable CreateTable(string tableName, DataGridView dataGridView, bool showColumnNames)
        {
            if (dataGridView == null)
            {
                return null;
            }

            // The array is filled and passed on only when showColumnNames is set; otherwise null
            // goes on and the table keeps the column names it was created with.
            string[] columnNames = new string[dataGridView.Columns.Count];
            if (showColumnNames)
            {
                int i = 0;
                foreach (DataGridViewColumn column in dataGridView.Columns)
                {
                    columnNames[i++] = column.HeaderText;
                }
            }
            return CreateTable(tableName, dataGridView.Columns.Count, dataGridView.Rows, showColumnNames ? columnNames : null);
        }


        public static CopyToClipboardDataTable CreateTable(string tableName, DataGridView dataGridView, bool showColumnNames, List<bool> splitColumns)
        {
            if (dataGridView == null)
            {
                return null;
            }

            // splitColumns needs one flag per grid column, in column order; each true flag adds
            // one output column. Example: columns Width, Length, Type with flags false, true,
            // false give unitsCount 1 and four output columns.
            int unitsCount = 0;
            foreach (bool item in splitColumns)
            {
                if (item)
                {
                    unitsCount++;
                }
            }

            string[] columnNames = new string[dataGridView.Columns.Count + unitsCount];
            if (showColumnNames)
            {
                int i = 0;
                int k = 0;
                foreach (DataGridViewColumn column in dataGridView.Columns)
                {
                    // i walks the output names and k the grid columns; a flagged column takes two
                    // slots, its header and then the localized ID_UnitValueUnit text with the
                    // header in brackets, giving Width, Length, that text plus [Length], Type.
                    columnNames[i++] = column.HeaderText;
                    if (splitColumns[k++])
                    {
                        columnNames[i++] = LanguagePicker.Instance.GetValueForID("ID_UnitValueUnit") + "[" + column.HeaderText + "]";
                    }
                }
            }

            return CreateTable(tableName, dataGridView.Columns.Count + unitsCount, dataGridView.Rows, showColumnNames ? columnNames : null, splitColumns);
        }

        private static CopyToClipboardDataTable CreateTable(string tablename, int numberColumns, DataGridViewRowCollection data, string[] columnNames, List<bool> splitColumns)
        {
            if (columnNames != null && columnNames.Length != numberColumns)
            {
                return null;
            }

            CopyToClipboardDataTable copyToClipboardDataTable = new CopyToClipboardDataTable(tablename, numberColumns);

            if (columnNames != null)
            {
                for (int i = 0; i < numberColumns; i++)
                {
                    copyToClipboardDataTable.RenameColumn(i, columnNames[i]);
                }
            }

            if (data == null)
            {
                return copyToClipboardDataTable;
            }

            foreach (DataGridViewRow row in data)
            {
                string[] rowValues = new string[numberColumns];

                //Splen Cells, wenn nötig
                int k = 0;
                // Unlike the builder without splits, rows are not checked against the column
                // count; j walks the grid cells and k the output slots, advancing by two for a
                // flagged cell and by one otherwise, so with flags false, true, false cell 2 lands
                // in slot 3.
                for (int j = 0; j < row.Cells.Count; j++)
                {
                    if (splitColumns[j])
                    {
                        string cellValue = row.Cells[j].FormattedValue.ToString();
                        // Split at the first space: "12.5 mm" gives "12.5" and "mm"; a value with
                        // no unit keeps the value and leaves the unit column empty.
                        string[] values = cellValue.Split(new[] { ' ' }, 2);

                        // The split keeps at most two parts, so "1 000 mm" gives "1" and "000 mm";
                        // an empty cell gives one empty part and thus two empty slots.
                        if (values.Length == 2)
                        {
                            rowValues[k++] = values[0];
                            rowValues[k++] = values[1];
                        }
                        else
                        {
                            rowValues[k++] = values[0];
                            rowValues[k++] = String.Empty;
                        }
                    }
                    else
                    {
                        rowValues[k++] = row.Cells[j].FormattedValue.ToString();
                    }

                }

                copyToClipboardDataTable.Rows.Add(rowValues);
            }

            return copyToClipboardDataTable;
        }
    }
}
