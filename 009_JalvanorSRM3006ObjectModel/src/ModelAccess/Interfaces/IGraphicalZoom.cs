using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>
    /// Access to the zoom of a view; reports changes.
    /// </summary>
    public interface IGraphicalZoom : IGraphicalZoomModel
    {
        /// <summary>
        /// Raised with the name of the value that changed.
        /// </summary>
        event ModelChangeHandler Changed;
    }
}
