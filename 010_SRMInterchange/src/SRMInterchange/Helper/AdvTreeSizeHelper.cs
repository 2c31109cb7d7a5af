/*
 * Fits the columns of a DevComponents AdvTree into its visible width. Each public entry point
 * builds a per-view list of MinIdealSize entries, each a column index with minimum and ideal pixel
 * widths measured from header and cell text through a Graphics created from the tree and disposed
 * afterwards. CalculateAndSetWidths then compares the list's totals with the usable width and
 * picks one layout: all minimum, all ideal with the tree's last column absorbing spare width, or a
 * shrink pass that takes the excess from columns whose ideal exceeds their minimum. Painting is
 * suspended during the change and horizontal scrolling is reset afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;

namespace SRMInterchange.Helper
{
    public static class AdvTreeSizeHelper
    {
        /// <summary>
        /// Taken off the tree's last column whenever the tree has a vertical scrollbar, at the end
        /// of the shrink pass and of the spare-width fill.
        /// </summary>
        private const int _vScrollbarWidth = 17;

        #region calculate column sizes

        /// <summary>
        /// Each entry point builds one view's column list and passes it to CalculateAndSetWidths;
        /// the views differ only in which columns are listed and which minimum style each uses.
        /// </summary>
        public static void CalculateColumnSizesDeviceMem(AdvTree itemList)
        {
            List<MinIdealSize> columnList = GetDeviceMemoryColumnList(itemList);
            CalculateAndSetWidths(itemList, columnList);
        }

        public static void CalculateColumnSizesAntenna(AdvTree itemList)
        {
            List<MinIdealSize> columnList = GetAntennaColumnList(itemList);
            CalculateAndSetWidths(itemList, columnList);
        }

        public static void CalculateColumnSizesCable(AdvTree itemList)
        {
            List<MinIdealSize> columnList = GetCableColumnList(itemList);
            CalculateAndSetWidths(itemList, columnList);
        }

        public static void CalculateColumnSizesExternalDevice(AdvTree itemList)
        {
            List<MinIdealSize> columnList = GetExternalDeviceColumnList(itemList);
            CalculateAndSetWidths(itemList, columnList);
        }

        /// <summary>
        /// Uses the same one-column list as the service view.
        /// </summary>
        public static void CalculateColumnSizesTransmitter(AdvTree itemList)
        {
            List<MinIdealSize> columnList = GetServiceColumnList(itemList);
            CalculateAndSetWidths(itemList, columnList);
        }

        public static void CalculateColumnSizesStandard(AdvTree itemList)
        {
            List<MinIdealSize> columnList = GetStandardColumnList(itemList);
            CalculateAndSetWidths(itemList, columnList);
        }

        public static void CalculateColumnSizesService(AdvTree itemList)
        {
            List<MinIdealSize> columnList = GetServiceColumnList(itemList);
            CalculateAndSetWidths(itemList, columnList);
        }

        public static void CalculateColumnSizesSetup(AdvTree itemList)
        {
            List<MinIdealSize> columnList = GetSetupColumnList(itemList);
            CalculateAndSetWidths(itemList, columnList);
        }

        public static void CalculateColumnSizesMeasurement(AdvTree itemList)
        {
            List<MinIdealSize> columnList = GetMeasurementColumnList(itemList);
            CalculateAndSetWidths(itemList, columnList);
        }

        /// <summary>
        /// These three list every tree column with minimum equal to ideal, so the shrink pass is
        /// never chosen for them.
        /// </summary>
        public static void CalculateColumnSizesDatabaseCenter(AdvTree itemList)
        {
            List<MinIdealSize> columnList = GetAllColumnsIdealList(itemList);
            CalculateAndSetWidths(itemList, columnList);
        }

        public static void CalculateColumnSizesGeneralInfo(AdvTree itemList)
        {
            List<MinIdealSize> columnList = GetAllColumnsIdealList(itemList);
            CalculateAndSetWidths(itemList, columnList);
        }

        public static void CalculateColumnSizesShowInvalidItemsForTransfer(AdvTree itemList)
        {
            List<MinIdealSize> columnList = GetAllColumnsIdealList(itemList);
            CalculateAndSetWidths(itemList, columnList);
        }

        #endregion

        #region GetColumn Lists

        /// <summary>
        /// Columns 0 to 5 use the header-and-content width as both minimum and ideal, so only
        /// column 6, whose minimum is its header text alone, can be narrowed when space runs short.
        /// </summary>
        private static List<MinIdealSize> GetDeviceMemoryColumnList(AdvTree itemList)
        {
            List<MinIdealSize> columnList = new List<MinIdealSize>();
            // One Graphics serves every measurement in the list and is disposed before the list is
            // returned.
            Graphics graphics = itemList.CreateGraphics();

            MinIdealSize c0 = new MinIdealSize(0, GetMinimumWidthForOneColumn(itemList, 0, MinimumWidthStyle.HeaderAndContextMin, graphics),
                GetIdealWidthForOneColumn(itemList, 0, graphics));
            MinIdealSize c1 = new MinIdealSize(1, GetMinimumWidthForOneColumn(itemList, 1, MinimumWidthStyle.HeaderAndContextMin, graphics),
                GetIdealWidthForOneColumn(itemList, 1, graphics));
            MinIdealSize c2 = new MinIdealSize(2, GetMinimumWidthForOneColumn(itemList, 2, MinimumWidthStyle.HeaderAndContextMin, graphics),
                GetIdealWidthForOneColumn(itemList, 2, graphics));
            MinIdealSize c3 = new MinIdealSize(3, GetMinimumWidthForOneColumn(itemList, 3, MinimumWidthStyle.HeaderAndContextMin, graphics),
                GetIdealWidthForOneColumn(itemList, 3, graphics));
            MinIdealSize c4 = new MinIdealSize(4, GetMinimumWidthForOneColumn(itemList, 4, MinimumWidthStyle.HeaderAndContextMin, graphics),
                GetIdealWidthForOneColumn(itemList, 4, graphics));
            MinIdealSize c5 = new MinIdealSize(5, GetMinimumWidthForOneColumn(itemList, 5, MinimumWidthStyle.HeaderAndContextMin, graphics),
                GetIdealWidthForOneColumn(itemList, 5, graphics));
            MinIdealSize c6 = new MinIdealSize(6, GetMinimumWidthForOneColumn(itemList, 6, MinimumWidthStyle.HeaderMin, graphics),
                GetIdealWidthForOneColumn(itemList, 6, graphics));
            columnList.Add(c0);
            columnList.Add(c1);
            columnList.Add(c2);
            columnList.Add(c3);
            columnList.Add(c4);
            columnList.Add(c5);
            columnList.Add(c6);
            graphics.Dispose();

            return columnList;
        }

        /// <summary>
        /// Column 0 keeps its full width; columns 1 and 2 may shrink down to their header text. The
        /// cable and external-device lists below are built the same way.
        /// </summary>
        private static List<MinIdealSize> GetAntennaColumnList(AdvTree itemList)
        {
            List<MinIdealSize> columnList = new List<MinIdealSize>();
            Graphics graphics = itemList.CreateGraphics();

            MinIdealSize c0 = new MinIdealSize(0, GetMinimumWidthForOneColumn(itemList, 0, MinimumWidthStyle.HeaderAndContextMin, graphics),
                GetIdealWidthForOneColumn(itemList, 0, graphics));
            MinIdealSize c1 = new MinIdealSize(1, GetMinimumWidthForOneColumn(itemList, 1, MinimumWidthStyle.HeaderMin, graphics),
                GetIdealWidthForOneColumn(itemList, 1, graphics));
            MinIdealSize c2 = new MinIdealSize(2, GetMinimumWidthForOneColumn(itemList, 2, MinimumWidthStyle.HeaderMin, graphics),
                GetIdealWidthForOneColumn(itemList, 2, graphics));
            columnList.Add(c0);
            columnList.Add(c1);
            columnList.Add(c2);
            graphics.Dispose();

            return columnList;
        }

        private static List<MinIdealSize> GetCableColumnList(AdvTree itemList)
        {
            List<MinIdealSize> columnList = new List<MinIdealSize>();
            Graphics graphics = itemList.CreateGraphics();

            MinIdealSize c0 = new MinIdealSize(0, GetMinimumWidthForOneColumn(itemList, 0, MinimumWidthStyle.HeaderAndContextMin, graphics),
                GetIdealWidthForOneColumn(itemList, 0, graphics));
            MinIdealSize c1 = new MinIdealSize(1, GetMinimumWidthForOneColumn(itemList, 1, MinimumWidthStyle.HeaderMin, graphics),
                GetIdealWidthForOneColumn(itemList, 1, graphics));
            MinIdealSize c2 = new MinIdealSize(2, GetMinimumWidthForOneColumn(itemList, 2, MinimumWidthStyle.HeaderMin, graphics),
                GetIdealWidthForOneColumn(itemList, 2, graphics));
            columnList.Add(c0);
            columnList.Add(c1);
            columnList.Add(c2);
            graphics.Dispose();
                
            return columnList;
        }

        private static List<MinIdealSize> GetExternalDeviceColumnList(AdvTree itemList)
        {
            List<MinIdealSize> columnList = new List<MinIdealSize>();
            Graphics graphics = itemList.CreateGraphics();

            MinIdealSize c0 = new MinIdealSize(0, GetMinimumWidthForOneColumn(itemList, 0, MinimumWidthStyle.HeaderAndContextMin, graphics),
                GetIdealWidthForOneColumn(itemList, 0, graphics));
            MinIdealSize c1 = new MinIdealSize(1, GetMinimumWidthForOneColumn(itemList, 1, MinimumWidthStyle.HeaderMin, graphics),
                GetIdealWidthForOneColumn(itemList, 1, graphics));
            MinIdealSize c2 = new MinIdealSize(2, GetMinimumWidthForOneColumn(itemList, 2, MinimumWidthStyle.HeaderMin, graphics),
                GetIdealWidthForOneColumn(itemList, 2, graphics));
            columnList.Add(c0);
            columnList.Add(c1);
            columnList.Add(c2);
            graphics.Dispose();

            return columnList;
        }

        /// <summary>
        /// Lists only column 0, so other columns keep their current widths, except that the tree's
        /// last column receives any spare width when the list fits; the service, setup and
        /// measurement lists are identical.
        /// </summary>
        private static List<MinIdealSize> GetStandardColumnList(AdvTree itemList)
        {
            List<MinIdealSize> columnList = new List<MinIdealSize>();
            Graphics graphics = itemList.CreateGraphics();

            MinIdealSize c0 = new MinIdealSize(0, GetMinimumWidthForOneColumn(itemList, 0, MinimumWidthStyle.HeaderAndContextMin, graphics),
                GetIdealWidthForOneColumn(itemList, 0, graphics));
            columnList.Add(c0);
            graphics.Dispose();

            return columnList;
        }

        private static List<MinIdealSize> GetServiceColumnList(AdvTree itemList)
        {
            List<MinIdealSize> columnList = new List<MinIdealSize>();
            Graphics graphics = itemList.CreateGraphics();

            MinIdealSize c0 = new MinIdealSize(0, GetMinimumWidthForOneColumn(itemList, 0, MinimumWidthStyle.HeaderAndContextMin, graphics),
                GetIdealWidthForOneColumn(itemList, 0, graphics));
            columnList.Add(c0);
            graphics.Dispose();

            return columnList;
        }

        private static List<MinIdealSize> GetSetupColumnList(AdvTree itemList)
        {
            List<MinIdealSize> columnList = new List<MinIdealSize>();
            Graphics graphics = itemList.CreateGraphics();

            MinIdealSize c0 = new MinIdealSize(0, GetMinimumWidthForOneColumn(itemList, 0, MinimumWidthStyle.HeaderAndContextMin, graphics),
                GetIdealWidthForOneColumn(itemList, 0, graphics));
            columnList.Add(c0);
            graphics.Dispose();

            return columnList;
        }

        private static List<MinIdealSize> GetMeasurementColumnList(AdvTree itemList)
        {
            List<MinIdealSize> columnList = new List<MinIdealSize>();
            Graphics graphics = itemList.CreateGraphics();

            MinIdealSize c0 = new MinIdealSize(0, GetMinimumWidthForOneColumn(itemList, 0, MinimumWidthStyle.HeaderAndContextMin, graphics),
                GetIdealWidthForOneColumn(itemList, 0, graphics));
            columnList.Add(c0);
            graphics.Dispose();

            return columnList;
        }

        private static List<MinIdealSize> GetAllColumnsIdealList(AdvTree itemList)
        {
            List<MinIdealSize> columnList = new List<MinIdealSize>();
            Graphics graphics = itemList.CreateGraphics();

            for (int i = 0; i < itemList.Columns.Count; i++)
            {
                MinIdealSize mis = new MinIdealSize(i,
                    GetMinimumWidthForOneColumn(itemList, i, MinimumWidthStyle.HeaderAndContextMin, graphics),
                    GetIdealWidthForOneColumn(itemList, i, graphics));
                columnList.Add(mis);
            }
            graphics.Dispose();

            return columnList;
        }

        #endregion

        #region Resize
        /// <summary>
        /// Chooses a layout from the summed minimum widths, the summed ideal widths and the usable
        /// width of the tree.
        /// </summary>
        private static void CalculateAndSetWidths(AdvTree itemList, List<MinIdealSize> columnList)
        {
            int minSize = CalculateMinSizeOfAllColumns(columnList);
            int idealSize = CalculateIdealSizeOfAllColumns(columnList);
            // Usable width allows 4 pixels per tree column plus 1: a 500-pixel tree with 3 columns
            // gives 500 - 12 - 1 = 487.
            int maxSize = (itemList.Size.Width - (itemList.Columns.Count * 4) - 1);

            // Painting is suspended while several widths change and resumed before the scroll
            // reset.
            itemList.SuspendPaint = true;
            if (idealSize > maxSize)
            {
                if (minSize > maxSize)
                {//dann passt nicht mal das minimum in die Tabelle
                    SetMinimumWidths(itemList, columnList);
                }
                else
                {//minimum passt, aber ideale größe ist zu groß. Einige Felder dürfen größer als minimum werden um den ganzen Platz zu nutzen
                    // Here the minimums fit and the ideals do not, so at least one entry has ideal
                    // above minimum and the shrink pass never divides by zero.
                    SetAutoWidths(itemList, columnList, (idealSize - maxSize));
                }
            }
            else
            {//die gesamte Tabelle passt schon bei idealer Größe in die gegebene Breite
                SetIdealWidths(itemList, columnList);
                // Spare width goes to the tree's last column: with ideal 400 and usable 487 it
                // grows by 487 - 400 - 1 = 86 pixels, or 69 with a vertical scrollbar.
                SetLastColumnFillWidth(itemList, maxSize - idealSize -1);
            }
            itemList.SuspendPaint = false;

            try
            {
                // Scrolls back to the left edge while keeping the vertical position; any exception
                // here is ignored.
                itemList.AutoScrollPosition = new Point(0, itemList.AutoScrollPosition.Y);
            }
            catch  { }
        }

        /// <summary>
        /// Takes oversize pixels out of the columns whose ideal exceeds their minimum, sharing the
        /// cut evenly. When a column would drop to or below its minimum it is pinned there, the cut
        /// it could not absorb is spread over the remaining columns and the pass restarts; columns
        /// with ideal equal to minimum are set to minimum on the first pass and dropped.
        /// </summary>
        private static void SetAutoWidths(AdvTree itemList, List<MinIdealSize> minIdealSizes, int oversize)
        {
            int count = 0;
            foreach (MinIdealSize item in minIdealSizes)
            {
                if (item.IdealSize != item.MinSize)
                {
                    count++;
                }
            }
            // Integer division drops the remainder: oversize 91 over 2 columns cuts 45 from each,
            // leaving the total 1 pixel over the usable width.
            int readjustmentWidth = oversize / count;

            bool boolWork = true;

            //die Verarbeitung soll in die 2te Liste geschehen
            List<MinIdealSize> misList2 = new List<MinIdealSize>();
            // Working list that loses each column once it is set to its minimum; the caller's list
            // is left as it was.
            misList2.AddRange(minIdealSizes);

            List<MinIdealSize> misList2Copy = new List<MinIdealSize>();

            //geht die Liste immer wieder durch bis alles fertig ist.
            //Felder die auf minimum gesetzt wurden hinzuegelöscht, das anpasser wird verändert (meistens verkleinert)
            while (boolWork)
            {

                // Iterating a snapshot lets the loop remove entries from misList2 without breaking
                // the enumeration.
                misList2Copy.Clear();
                misList2Copy.AddRange(misList2);


                foreach (MinIdealSize item in misList2Copy)
                {

                    if (item.IdealSize != item.MinSize)
                    {
                        // Example with A (min 50, ideal 50), B (min 80, ideal 100), C (min 60,
                        // ideal 200) and oversize 90: the cut is 45, A is set to 50 and dropped,
                        // and B would reach 55, below 80, so B is pinned at 80.
                        if ((item.IdealSize - readjustmentWidth) <= item.MinSize)
                        {//wenn die ideale größe hier nach dem Reajustment gleich oder kleiner als die minimum größe ist
                            SetWidth(itemList, item.ColumnIndex, item.MinSize);
                            count--;

                            // When no shrinkable column is left the method returns here, which
                            // also skips the scrollbar trim at the end.
                            if (count <= 0)
                            {
                                return;
                            }


                            // The pinned column gave only ideal minus minimum, so its shortfall is
                            // added to the cut for the rest: for B, 45 + (80 - 55) / 1 = 70, and
                            // the next pass sets C to 200 - 70 = 130, for a total of 50 + 80 + 130
                            // = 260, exactly 90 below the ideal 350.
                            readjustmentWidth += (item.MinSize - (item.IdealSize - readjustmentWidth))/count ;

                            misList2.Remove(item);
                            // Leaving the pass restarts it from the first remaining column, so
                            // columns already sized with the smaller cut are resized with the new
                            // one.
                            break;
                        }
                        else
                        {//neue breite passt einwandfrei
                            SetWidth(itemList, item.ColumnIndex, (item.IdealSize - readjustmentWidth));

                            // The loop ends after a pass that sizes the tree's last column or
                            // works on a single remaining entry; the rest of that pass still runs.
                            if (item.ColumnIndex == itemList.Columns.Count - 1 || misList2Copy.Count == 1)
                            {
                                boolWork = false;
                            }
                        }
                    }
                    else
                    {//Feld brauch/kann nicht breiter als minimum sein, daher wird das ins ersten Durchlauf gesetzt und aus der Liste enfernt
                        SetWidth(itemList, item.ColumnIndex, item.MinSize);                        
                        misList2.Remove(item);

                        // Same end condition as for a shrinkable column, applied to a column set
                        // straight to its minimum.
                        if (item.ColumnIndex == itemList.Columns.Count - 1 || misList2Copy.Count == 1)
                        {
                            boolWork = false;
                        }
                    }
                }
            }

            if (itemList.VScrollBar != null)
            {
                // After shrinking, the last tree column also gives up the scrollbar width.
                SetWidth(itemList, itemList.Columns.Count - 1, itemList.Columns[itemList.Columns.Count - 1].Width.Absolute - _vScrollbarWidth);
            }
        }

        /// <summary>
        /// Sets every listed column to its minimum; columns not in the list keep their widths.
        /// </summary>
        private static void SetMinimumWidths(AdvTree itemList, List<MinIdealSize> list)
        {
            foreach (MinIdealSize item in list)
            {
                SetWidth(itemList, item.ColumnIndex, item.MinSize);
            }
        }

        /// <summary>
        /// Sets every listed column to its ideal width before the last column takes the spare
        /// width.
        /// </summary>
        private static void SetIdealWidths(AdvTree itemList, List<MinIdealSize> list)
        {
            foreach (MinIdealSize item in list)
            {
                SetWidth(itemList, item.ColumnIndex, item.IdealSize);
            }
        }

        /// <summary>
        /// Indices at or past the tree's column count are ignored, so a list may name columns the
        /// tree lacks.
        /// </summary>
        private static void SetWidth(AdvTree itemList, int columnIndex, int width)
        {
            if (itemList.Columns.Count <= columnIndex)
            {
                return;
            }

            itemList.Columns[columnIndex].Width.Absolute = width;
        }

        /// <summary>
        /// Adds oversize to the last column's current width, less the scrollbar width when a
        /// vertical scrollbar exists; a tree with no columns is left alone.
        /// </summary>
        private static void SetLastColumnFillWidth(AdvTree itemList, int oversize)
        {
            if (itemList.Columns.Count <= 0)
            {
                return;
            }
            if (null == itemList.VScrollBar)
            {
                SetWidth(itemList, itemList.Columns.Count - 1, itemList.Columns[itemList.Columns.Count  - 1].Width.Absolute + oversize);
            }
            else
            {
                SetWidth(itemList, itemList.Columns.Count - 1, itemList.Columns[itemList.Columns.Count - 1].Width.Absolute + oversize - _vScrollbarWidth);
            }
        }
        #endregion
        #region getwidth
        /// <summary>
        /// MeasureString returns a float width that is rounded up, so 37.2 becomes 38.
        /// </summary>
        private static int GetStringWidth(string textToMeasure, Font font, Graphics graphics)
        {
            return Convert.ToInt32(Math.Ceiling(graphics.MeasureString(textToMeasure, font).Width));
        }

        /// <summary>
        /// Ideal always uses the header-and-content style, so it equals the minimum for every
        /// column whose minimum uses that style; only header-only minimums can leave room to
        /// shrink.
        /// </summary>
        private static int GetIdealWidthForOneColumn(AdvTree itemList, int columnIndex, Graphics graphics)
        {
            return GetMinimumWidthForOneColumn(itemList, columnIndex, MinimumWidthStyle.HeaderAndContextMin, graphics);
        }

        /// <summary>
        /// Returns -1 for a column index past the tree's columns, for an unknown style or for any
        /// exception while measuring.
        /// </summary>
        private static int GetMinimumWidthForOneColumn(AdvTree itemList, int columnIndex, MinimumWidthStyle style, Graphics graphics)
        {
            if (columnIndex >= itemList.Columns.Count)
            {
                return -1;
            }
            int minimumWidth = 0;
            Font font = itemList.Font;

            try
            {
                // Content width is the widest text among top-level cells and the cells of direct
                // children of expanded top-level nodes; deeper levels and collapsed children are
                // not measured.
                if (style == MinimumWidthStyle.ContextMin)
                {
                    bool atLeastOneNodeHasCheckbox = false;
                    foreach (Node node in itemList.Nodes)
                    {
                        if (node.Cells.Count > columnIndex)
                        {
                            Cell cell = node.Cells[columnIndex];
                            int width = GetStringWidth(cell.Text, font, graphics);
                            if (width > minimumWidth)
                            {
                                minimumWidth = width;
                            }
                            // Checkboxes are looked for only in top-level cells, not in child
                            // cells.
                            if (cell.CheckBoxVisible)
                            {
                                atLeastOneNodeHasCheckbox = true;
                            }
                        }

                        if (node.Nodes.Count > 0)
                        {
                            if (node.Expanded)
                            {
                                foreach (Node childNode in node.Nodes)
                                {
                                    if (childNode.Cells.Count > columnIndex)
                                    {
                                        int textWidth = GetStringWidth(childNode.Cells[columnIndex].Text, font, graphics);
                                        if (textWidth > minimumWidth)
                                        {
                                            minimumWidth = textWidth;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (columnIndex == 0)
                    {
                        minimumWidth += itemList.ExpandWidth + 2;
                    }
                    if (atLeastOneNodeHasCheckbox)
                    {
                        // Adds 18 pixels when any top-level cell in the column shows a checkbox.
                        minimumWidth += 18;
                    }
                    return minimumWidth;
                }
                else if (style == MinimumWidthStyle.HeaderAndContextMin)
                {
                    bool atLeastOneNodeHasCheckbox = false;
                    foreach (Node node in itemList.Nodes)
                    {
                        if (node.Cells.Count > columnIndex)
                        {
                            Cell cell = node.Cells[columnIndex];
                            int width = GetStringWidth(cell.Text, font, graphics);
                            if (width > minimumWidth)
                            {
                                minimumWidth = width;
                            }
                            if (cell.CheckBoxVisible)
                            {
                                atLeastOneNodeHasCheckbox = true;
                            }
                        }

                        if (node.Nodes.Count > 0)
                        {
                            if (node.Expanded)
                            {
                                foreach (Node childNode in node.Nodes)
                                {
                                    if (childNode.Cells.Count > columnIndex)
                                    {
                                        int textWidth = GetStringWidth(childNode.Cells[columnIndex].Text, font, graphics);
                                        if (textWidth > minimumWidth)
                                        {
                                            minimumWidth = textWidth;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (columnIndex == 0)
                    {
                        minimumWidth += itemList.ExpandWidth + 2;
                    }

                    if (atLeastOneNodeHasCheckbox)
                    {
                        minimumWidth += 18;
                    }

                    // The header text plus 5 pixels is a floor: widest cell 120 in column 0 with
                    // ExpandWidth 14 gives 136, plus 18 for a checkbox gives 154, and a header of
                    // 60 + 5 = 65 leaves 154.
                    int headerWidth = GetStringWidth(itemList.Columns[columnIndex].Text, font, graphics) + 5;
                    if (headerWidth > minimumWidth)
                    {
                        minimumWidth = headerWidth;
                    }
                    return minimumWidth;
                }
                else if (style == MinimumWidthStyle.HeaderMin)
                {
                    // Header-only minimum ignores cell content, so the column may end up narrower
                    // than its text.
                    return GetStringWidth(itemList.Columns[columnIndex].Text, font, graphics) + 5;
                }
                else if (style == MinimumWidthStyle.None)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Sums the minimums; an entry of -1 from a failed measurement lowers the total.
        /// </summary>
        private static int CalculateMinSizeOfAllColumns(List<MinIdealSize> list)
        {
            int size = 0;
            foreach (MinIdealSize item in list)
            {
                size += item.MinSize;
            }
            return size;
        }

        /// <summary>
        /// Sums the ideal widths that decide whether the whole list fits.
        /// </summary>
        private static int CalculateIdealSizeOfAllColumns(List<MinIdealSize> list)
        {
            int size = 0;
            foreach (MinIdealSize item in list)
            {
                size += item.IdealSize;
            }
            return size;
        }

        #endregion
    }

    /// <summary>
    /// One column's index with its minimum and ideal pixel widths; the shrink pass treats equal
    /// values as a column that cannot be narrowed.
    /// </summary>
    public class MinIdealSize
    {
        private int _minSize;
        private int _idealSize;
        private int _columnIndex;

        public MinIdealSize(int columnIndex, int minSize, int idealSize)
        {
            this.MinSize = minSize;
            this.IdealSize = idealSize;
            this.ColumnIndex = columnIndex;
        }

        public int MinSize
        {
            get
            {
                return _minSize;
            }
            set
            {
                _minSize = value;
            }
        }

        public int IdealSize
        {
            get
            {
                return _idealSize;
            }
            set
            {
                _idealSize = value;
            }
        }

        public int ColumnIndex
        {
            get
            {
                return _columnIndex;
            }
            set
            {
                _columnIndex = value;
            }
        }
    }
}
