using System.Drawing;

namespace Jalvanor.SRM3006.Infrastructure.Interface
{
    /// <summary>
    /// Implemented by views that need a minimum size; the panel that hosts such a view shows
    /// scrollbars once it is smaller than that size.
    /// </summary>
    public interface IScrollbarMinSizeInfo
    {
        /// <summary>
        /// The smallest size at which the view shows without scrollbars.
        /// </summary>
        Size GetMinScrollSize();
    }
}
