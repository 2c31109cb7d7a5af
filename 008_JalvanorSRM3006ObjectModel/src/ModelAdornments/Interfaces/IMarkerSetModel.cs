/*
 * Groups trace markers A and B, a delta marker, a settable active marker, and an A-B coupling
 * flag.
 */
namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces
{
  public interface IMarkerSetModel
  {
    ITraceMarkerModel A { get; }

    ITraceMarkerModel B { get; }

    ITraceMarkerModel ActiveMarker { get; set; }

    IDeltaMarkerModel Delta { get; }

    bool AandBcoupled { get; }
  }
}
