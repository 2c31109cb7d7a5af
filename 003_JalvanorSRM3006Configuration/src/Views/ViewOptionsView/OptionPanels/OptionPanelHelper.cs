using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Jalvanor.SRM3006.Configuration.Views.ViewOptionsView.OptionPanels
{
    /// <summary>
    /// Sizing shared by the option panels: each panel is an expandable frame around one grid
    /// whose rows are all shown without scrolling.
    /// </summary>
    internal static class OptionPanelHelper
    {
        /// <summary>
        /// Sets the height of the panel to its title plus every visible grid row, or to the title
        /// alone while the frame is collapsed.
        /// </summary>
        public static void SetPanelHeight(UserControl panel, ExpandablePanel frame, DataGridView grid)
        {
            if (!frame.Expanded)
            {
                panel.Height = frame.TitleHeight;
                return;
            }

            int height = frame.TitleHeight + 2;
            if (grid.ColumnHeadersVisible)
            {
                height += grid.ColumnHeadersHeight;
            }
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Visible)
                {
                    height += row.Height;
                }
            }
            panel.Height = height;
        }

        /// <summary>
        /// Returns the sum of the minimum widths of the visible columns of the grid.
        /// </summary>
        public static int GetColumnsWidth(DataGridView grid)
        {
            int width = 2;
            foreach (DataGridViewColumn column in grid.Columns)
            {
                if (column.Visible)
                {
                    width += column.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill ? column.MinimumWidth : column.Width;
                }
            }
            return width;
        }
    }
}
