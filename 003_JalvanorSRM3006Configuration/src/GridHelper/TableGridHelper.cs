/*
 * Keeps the row count, selection, edit state and sizing of WinForms DataGridView tables in step
 * with the data shown in them. The row-count methods add or remove rows, or reset the row count in
 * virtual mode, and then select the first row. GetRowIndex converts a screen-space cursor point
 * into a row index, and PerformActionBeforeShowModifyForm uses that index to decide which row a
 * modify form should open for. The remaining helpers mark grids as active through their
 * enhanced-selection painting, work out minimum and maximum grid heights from the parent
 * container, and commit or cancel pending cell edits across a header grid and up to two table
 * grids.
 */
using System;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.Infrastructure.Interface.Constants;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Alritra.Logging;
using DevComponents.DotNetBar.Controls;
using System.Drawing;
using Jalvanor.SRM3006.Configuration.GridHelper;

namespace Jalvanor.SRM3006.Configuration.GridHelper
{
    public class TableGridHelper
    {
        /// <summary>
        /// Korrigiert die Anzahl der Einträge in einer DataGridView
        /// durch das Löschen von Einträgen oder durch das Hinzufügen von Einträgen
        /// </summary>
        public static void CorrectTableViewEntries(int entriesCount, DataGridView gView)
        {
            if (gView == null) return;
            try
            {
                // Zero or a negative count empties the grid. This also keeps SelectFirstRow from
                // running on an empty grid further down.
                if (entriesCount <= 0)
                {
                    gView.Rows.Clear();
                    return;
                }
                if (entriesCount == gView.Rows.Count) return;

                if (entriesCount > gView.Rows.Count)
                {
                    int oldCount = gView.Rows.Count;
                    gView.SuspendLayout();
                    // Rows.Add(int) appends that many new rows at the bottom. For example, with 3
                    // rows and entriesCount 7, it adds 4 rows.
                    gView.Rows.Add(entriesCount - oldCount);
                    SelectFirstRow(gView);
                    gView.ResumeLayout();
                    return;
                }
                if (entriesCount < gView.Rows.Count)
                {
                    int oldCount = gView.Rows.Count;
                    gView.SuspendLayout();
                    // Surplus rows are taken from the top by always removing index 0. With 7 rows
                    // and entriesCount 3, the loop runs 4 times and keeps the last 3 rows.
                    for (int i = 0; i < oldCount - entriesCount; i++)
                    {
                        gView.Rows.RemoveAt(0);
                    }
                    SelectFirstRow(gView);
                    gView.ResumeLayout();
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception from resizing is logged and swallowed, so the grid may be left
                // with a partly corrected row count.
                Logger.WriteException(ex);
            }
        }

        public static void CorrectTableViewEntriesForVirtualMode(int entriesCount, DataGridView gView)
        {
            if (gView == null) return;
            try
            {
                if (entriesCount <= 0)
                {
                    gView.Rows.Clear();
                    return;
                }
                // Clearing first makes sure the new RowCount is applied to an empty grid rather
                // than added to the rows already there.
                gView.Rows.Clear();
                gView.RowCount = entriesCount;
                SelectFirstRow(gView);
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
            }
        }

        private static void DeSelectDataGridView(DataGridView gView)
        {
            foreach (DataGridViewRow item in gView.Rows)
            {
                item.Selected = false;

            }
        }

        private static void SelectFirstRow(DataGridView gView)
        {
            DeSelectDataGridView(gView);
            // Callers must make sure at least one row exists. Both row-count methods only reach
            // this call when entriesCount is above zero.
            gView.Rows[0].Selected = true;
        }

        public static System.Drawing.Point GetCursorLocationInDataGridView(System.Drawing.Point cursorLocation, DataGridView gridView)
        {
            // The incoming point is treated as screen coordinates and converted into the grid's
            // client coordinates.
            cursorLocation = gridView.PointToClient(cursorLocation);            
            return cursorLocation;
        }

        /// <summary>
        /// Ermittelt den Tabellenzeilenindex, der dem Cursor zugeordnet ist.
        /// Hat der Cursor keiner Tabellenzeile zugeordnet werden(weil der Header der Tabelle selektiert wird), wird -1 zurückgegeben.
        /// </summary>
        public static int GetRowIndex(System.Drawing.Point cursorLocation, DataGridView gridView)
        {
            int rowIndex = 0;
            int rowHeight = 0;

            cursorLocation = GetCursorLocationInDataGridView(cursorLocation, gridView);

            // Row bands start below the column header when it is shown. When the header is hidden,
            // rows start at Y = 0.
            if (gridView.ColumnHeadersVisible)
            {
                rowHeight = gridView.ColumnHeadersHeight;
            }
            if (cursorLocation.Y < rowHeight) return -1;

            foreach (DataGridViewRow item in gridView.Rows)
            {
                // Rows that are not displayed, such as rows scrolled off the top, still advance
                // the index but add no height. For example, with a 20 px header, 22 px rows and
                // rows 0–1 scrolled away, Y = 50 falls past row 2 (20–42) into row 3 (42–64), so
                // the method returns 3.
                if (!item.Displayed) { rowIndex++; continue; }

                if (cursorLocation.Y >= rowHeight &&
                    cursorLocation.Y < rowHeight + item.Height)
                {
                    return rowIndex;
                }
                rowHeight = rowHeight + item.Height;
                rowIndex++;
            }
            // A point below the last displayed row also yields -1.
            return -1;
        }

        public static int PerformActionBeforeShowModifyForm(Point cursorLocation, DataGridView grid)
        {
            if (grid.IsCurrentCellInEditMode)
            {
                // Any open cell edit is ended before the target row is worked out, so the value
                // being typed is not left pending.
                grid.EndEdit();
            }
            // Nothing is returned unless at least one row is already selected, even when the
            // cursor is over a row.
            if (grid.SelectedRows.Count <= 0) return -1;
            int rowToSelect = GetRowIndex(cursorLocation, grid);
            if (rowToSelect < 0) return -1;
            if (rowToSelect >= grid.Rows.Count) return -1;
            return rowToSelect;
        }

        /// <summary>
        /// Selektiert die entsprechende Zeile.
        /// Wenn der Index rowToSelectIndex nicht im Zellbereich ist,
        /// wird die letzte Zeile selektiert.
        /// Beim Löschen der letzte Zeile bleibt diese selektiert.
        /// ist Count <=1 wird die einzige vorhandene Zeile selektiert
        /// </summary>
        public static void SetSelectionRow(int rowToSelectIndex, DataGridView dataGrid)
        {
            // All rows are deselected first, so exactly one row, or none on an empty grid, ends up
            // selected.
            DeSelectDataGridView(dataGrid);
            if (dataGrid.Rows.Count > 1)
            {

                // An index past the end is clamped to the last row. For example, with 5 rows and
                // index 7, the check 8 > 5 is true and row 4 is selected.
                if (rowToSelectIndex + 1 > dataGrid.Rows.Count)
                {
                    dataGrid.Rows[dataGrid.Rows.Count - 1].Selected = true;
                }
                else
                {
                    dataGrid.Rows[rowToSelectIndex].Selected = true;
                }
            }
            else
            {
                if (dataGrid.Rows.Count == 1)
                {
                    dataGrid.Rows[0].Selected = true;
                }
            }
        }

        public static void ShowTableAsActive(DataGridViewX grid, bool showActive)
        {
            if (grid == null) return;
            // The enhanced-selection painting flag also serves as the grid's "active" marker,
            // which IsTableActive reads back.
            grid.PaintEnhancedSelection = showActive;
        }

        public static bool IsTableActive(DataGridViewX grid)
        {
            if (grid == null) return false;
            // A hidden grid never counts as active, whatever its painting flag says.
            if (!(grid.Visible)) return false;
            return grid.PaintEnhancedSelection;
        }

        public static compMethod ToggleSortMethod(compMethod sortingMethod)
        {
            // Any value other than SortAscending, including a descending or any other member,
            // toggles to SortAscending.
            if (sortingMethod == compMethod.SortAscending) return compMethod.SortDescending;
            return compMethod.SortAscending;
        }

        public static void SetHeaderHeigthToAutoSize(DataGridView grid)
        {
            // The 50 px height is assigned while manual resizing is enabled, and only then is
            // AutoSize switched back on to manage the height.
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            grid.ColumnHeadersHeight = 50;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        }
        public static Size GetTableGridMinimumSizeForSingleTableGrid(ItemTableGridView tgrid)
        {
            // The needed height is capped at the space available in the parent, but never drops
            // below the size GetNeededSize reports for 4. For example, needed 600, cap 400 and
            // floor 150 give 400, while a cap of 100 gives 150. Width only has the floor applied.
            Size newSize = tgrid.GetNeededSize();
            int heightMax = GetTableGridMaxHeightForSingleTableGrid(tgrid);

            if (newSize.Height > heightMax) newSize.Height = heightMax;

            Size visibleHeightSize = tgrid.GetNeededSize(4);

            if (newSize.Height < visibleHeightSize.Height) newSize.Height = visibleHeightSize.Height;

            if (newSize.Width < visibleHeightSize.Width) newSize.Width = visibleHeightSize.Width;

            // Besides returning the size, this has the side effect of setting the grid's
            // MinimumSize.
            tgrid.MinimumSize = newSize;
            return newSize;
        }

        public static int GetTableGridMaxHeightForSingleTableGrid(ItemTableGridView tGrid)
        {
            if (tGrid == null) return 0;
            if (tGrid.Parent == null) return 0;
            // Both positions are taken in screen coordinates, so the parent's bottom edge and the
            // grid's top edge can be compared directly.
            Point point = tGrid.Parent.PointToScreen(new Point(0, 0));
            Point mergeBoxEditorLocation = tGrid.PointToScreen(new Point(0, 0));
            Point bottomLine = new Point(0, 0);
            bottomLine.Y = point.Y + tGrid.Parent.Height;
            // For example, a parent top of 100 and a height of 500 put the bottom at 600. With the
            // grid top at 250 and padding of 10, the result is 340. A grid that lies below the
            // parent's bottom gives a negative value.
            int heightMax = bottomLine.Y - mergeBoxEditorLocation.Y - Globals.TablePaddingHeight;
            return heightMax;
        }

        public static void EndEdit(object sender)
        {
            // Meant for event handlers: a sender that is not a DataGridView is ignored.
            DataGridView gridView = sender as DataGridView;
            if (gridView != null)
            {
                gridView.EndEdit();
            }
        }

        /// <summary>
        /// Beendet den Editiermodus in Header- und Tabellenansicht.
        /// </summary>
        public static void EndEditModeForTables(ItemHeaderGridView headerGrid, ItemTableGridView tableGridEField, ItemTableGridView tableGridHField)
        {
            EndEditModeForTables(headerGrid, tableGridEField, tableGridHField, false);
        }

        /// <summary>
        /// Beendet den Editiermodus in Header- und Tabellenansicht.
        /// </summary>
        public static void EndEditModeForTables(ItemHeaderGridView headerGrid, ItemTableGridView tableGrid)
        {
            EndEditModeForTables(headerGrid, tableGrid, null, false);
        }

        /// <summary>
        /// Beendet den Editiermodus in Header- und Tabellenansicht.
        /// </summary>
        /// <param name="cancel">true: Editiermodus Abbrechen - keine evtl. Änderung speichern</param>
        public static void EndEditModeForTables(ItemHeaderGridView headerGrid, ItemTableGridView tableGridTop, ItemTableGridView tableGridBottom, bool cancel)
        {
            if (headerGrid != null)
            {
                // The header grid and the bottom grid are committed or cancelled and then ended
                // even when no cell is in edit mode. Only the top grid checks
                // IsCurrentCellInEditMode first.
                if (cancel)
                {
                    headerGrid.dataGridView1.CancelEdit();
                }
                else
                {
                    // CommitEdit pushes the edited cell value before EndEdit leaves edit mode, so
                    // the change is kept and not just dropped.
                    headerGrid.dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
                headerGrid.dataGridView1.EndEdit();
            }
            if (tableGridTop != null)
            {
                if (tableGridTop.dataGridView1.IsCurrentCellInEditMode)
                {
                    if (cancel)
                    {
                        tableGridTop.dataGridView1.CancelEdit();
                    }
                    else
                    {
                        tableGridTop.dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    }
                    tableGridTop.dataGridView1.EndEdit();
                }
            }
            if (tableGridBottom != null)
            {
                if (cancel)
                {
                    tableGridBottom.dataGridView1.CancelEdit();
                }
                else
                {
                    tableGridBottom.dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
                tableGridBottom.dataGridView1.EndEdit();
            }
        }

    }
}
