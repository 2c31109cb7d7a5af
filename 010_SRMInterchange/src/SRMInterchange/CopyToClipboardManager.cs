/*
 * Puts data from a provider on the Windows clipboard: CopyDataToClipboard asks the provider for
 * its data, GetCopyToClipboardDataObject wraps it in a DataObject, and only then is the clipboard
 * set. Tables take precedence over an image; when any table exists the image is ignored and every
 * table becomes tab-separated Unicode text made of a name line, a header line and one line per
 * row. Every failure ends quietly, by an early return, a null object or a logged exception.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using Logger = Alritra.Logging.Logger;

namespace SRMInterchange
{
    public static class CopyToClipboardManager
    {
        public static void CopyDataToClipboard(IProvideCopyToClipboardData copyToClipboardProvider)
        {
            if (copyToClipboardProvider == null)
            {
                return;
            }

            // A null result from the provider ends the copy without touching the clipboard.
            CopyToClipboardData data = copyToClipboardProvider.GetClipboardData();

            if (data == null)
            {
                return;
            }

            DataObject dataObject = GetCopyToClipboardDataObject(data);
            if (dataObject == null)
            {
                return;
            }

            try
            {
                // Exceptions from the clipboard, such as when it cannot be opened, are logged and
                // not passed on to the caller.
                Clipboard.SetDataObject(dataObject);
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
            }
        }


        private static DataObject GetCopyToClipboardDataObject(CopyToClipboardData data)
        {
            DataObject dataObject = null;
            try
            {
                if (data == null)
                {
                    return null;
                }

                // A table with no rows still produces its name and header lines, so the image
                // branch is skipped whenever the table list is non-empty.
                if (data.Tables.Count > 0)
                {
                    StringBuilder builder = GetTableDataAsString(data);
                    dataObject = new DataObject(DataFormats.UnicodeText, builder.ToString());
                }
                else if (data.CopiedImage != null)
                {
                    dataObject = new DataObject(DataFormats.Bitmap, data.CopiedImage);
                }
                else
                {
                    Logger.WriteError(@"Copy to Clipboard Data was not valid");
                }
            }
            catch 
            {
                // Any error while building the text drops the whole result, so nothing is copied
                // and, unlike the other failure paths, nothing is logged.
                dataObject = null;
            }

            return dataObject;
        }

        private static StringBuilder GetTableDataAsString(CopyToClipboardData data)
        {
            if (data == null)
            {
                return null;
            }

            StringBuilder builder = new StringBuilder();

            foreach (CopyToClipboardDataTable table in data.Tables)
            {
                builder.AppendLine(table.TableName);

                builder.AppendLine(GetHeaderLine(table));

                foreach (DataRow row in table.Rows)
                {
                    builder.AppendLine(GetDataLine(row));
                }
            }

            return builder;
        }

        private static string GetDataLine(DataRow dataRow)
        {
            if (dataRow == null)
            {
                return string.Empty;
            }

            StringBuilder builder = new StringBuilder();

            for (int i = 0; i < dataRow.ItemArray.Length; i++)
            {
                // Only string cells are written; other types, including DBNull, leave an empty
                // field whose tab still keeps the columns aligned, so the items "a", 5 and "b"
                // become a, two tabs, b.
                if (dataRow.ItemArray[i].GetType() == typeof (string))
                {
                    builder.Append((string) dataRow.ItemArray[i]);
                }
                builder.Append(i == dataRow.ItemArray.Length - 1
                                         ? string.Empty
                                         : "\t");
            }
            return builder.ToString();
        }

        private static string GetHeaderLine(CopyToClipboardDataTable table)
        {
            if (table == null)
            {
                return string.Empty;
            }

            StringBuilder builder = new StringBuilder();

            foreach (DataColumn column in table.Columns)
            {
                // Dummy columns keep their tab slot with an empty header, so header and data lines
                // stay aligned.
                bool isDummyColumn = CopyToClipboardDataTable.IsDummyColumnName(column.ColumnName);
                builder.Append(isDummyColumn ? string.Empty : column.ColumnName);
                builder.Append(column.Ordinal == table.Columns.Count - 1 ? string.Empty : "\t");
            }

            return builder.ToString();
        }
    }
}
