using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>
    /// Access to a marker that sits on a trace.
    /// </summary>
    public interface ITraceMarker : IMarker, ITraceMarkerModel
    {
    }
}
