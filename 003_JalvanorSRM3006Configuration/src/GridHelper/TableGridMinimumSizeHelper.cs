using System.Drawing;
using Jalvanor.SRM3006.Infrastructure.Interface.Constants;

namespace Jalvanor.SRM3006.Configuration.GridHelper
{
    /// <summary>
    /// Computes the smallest size that fits a view made of a header grid above one or two table
    /// grids.
    /// </summary>
    internal static class TableGridMinimumSizeHelper
    {
        /// <summary>
        /// Height is the header grid, the table grid and the storage name stacked, plus padding at
        /// top and bottom. Width is the wider of the two grids plus padding on both sides. Example:
        /// headers 300x40 and table 250x200 with name height 20 give (300 + 2·TablePaddingWidth) x
        /// (260 + 2·TablePaddingHeight).
        /// </summary>
        public static Size GetMinimumViewSize(Size headerGridSize, Size tableGridSize, int storageNameHeight)
        {
            // Height fomula: Headergrid Height + paddings from grids to top, bottom of panel + object grid height + ...
            int height = headerGridSize.Height + tableGridSize.Height + storageNameHeight;

            int width;

            //					 paddings from grids to left, right border of panel							could also be tableGridSize.Width, have to fit to the bigger part though
            if (headerGridSize.Width > tableGridSize.Width)
            {
                width = headerGridSize.Width;
            }
            else
            {
                width = tableGridSize.Width;
            }

            return new Size(width + Globals.TablePaddingWidth * 2, height + Globals.TablePaddingHeight * 2);
        }

        /// <summary>
        /// Adds a second table grid below the first. It takes one padding above and one below, and
        /// may widen the result.
        /// </summary>
        public static Size GetMinimumViewSize(Size headerGridSize, Size tableGrid1Size, Size tableGrid2Size, int storageNameHeight)
        {
            // Height fomula: Headergrid Height + paddings from grids to top, bottom of panel + object grid height + ...
            Size returnSize = GetMinimumViewSize(headerGridSize, tableGrid1Size, storageNameHeight);

            returnSize.Height += Globals.TablePaddingHeight;
            returnSize.Height += tableGrid2Size.Height;
            returnSize.Height += Globals.TablePaddingHeight;

            // The first grid's width already includes the side padding, but tableGrid2Size.Width
            // does not. A second grid wider than the first therefore gets no side padding.
            if (tableGrid2Size.Width > returnSize.Width)
            {
                returnSize.Width = tableGrid2Size.Width;
            }

            return returnSize;
        }
    }
}
