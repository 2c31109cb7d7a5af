using System.Drawing;
using System.Windows.Forms;

namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// Computes the size a title label and a grid below it need, for the header and table grid
    /// views.
    /// </summary>
    internal static class ItemGridViewSizeHelper
    {
        /// <summary>
        /// Width of all visible columns (fill columns at their minimum) and the row headers, when
        /// shown; height of the title, the column headers and the given row heights; plus borders.
        /// </summary>
        internal static Size GetNeededSize(Label title, DataGridView grid, int rowsHeight)
        {
            int width = 0;
            foreach (DataGridViewColumn column in grid.Columns)
            {
                if (column.Visible)
                {
                    // A fill column takes the room that is left, so it needs only its minimum.
                    width += column.InheritedAutoSizeMode == DataGridViewAutoSizeColumnMode.Fill ? column.MinimumWidth : column.Width;
                }
            }
            if (grid.RowHeadersVisible)
            {
                width += grid.RowHeadersWidth;
            }

            int height = rowsHeight;
            if (grid.ColumnHeadersVisible)
            {
                height += grid.ColumnHeadersHeight;
            }
            // The title is always shown; Visible is false while a parent is hidden.
            height += title.Height;

            // Border of the grid on both sides.
            return new Size(width + 2, height + 2);
        }

        /// <summary>
        /// The sum of the heights of the visible rows.
        /// </summary>
        internal static int GetRowsHeight(DataGridView grid)
        {
            int height = 0;
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Visible)
                {
                    height += row.Height;
                }
            }
            return height;
        }
    }
}
