using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>
    /// Access to the delta marker between two trace markers.
    /// </summary>
    public interface IDeltaMarker : IDeltaMarkerModel
    {
    }
}
