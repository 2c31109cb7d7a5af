/*
 * A marker extended with a trace type, a bool noise flag (not the NoiseFlag enum used by trace
 * values) and a read-only MarkerState. Set and SetAsPeak take another marker plus trace type and
 * flag, while SetInterpolated takes raw X and Y and no trace type.
 */
namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces
{
  public enum MarkerState { LockedToTrace, OnPeak, Interpolated };

  public interface ITraceMarkerModel : IMarkerModel
  {
    // parameters belonging to Marker:
    bool NoiseFlag { get; set; }

    // extended parameters:
    Model.Interfaces.TraceTypes Trace { get; set; }
    MarkerState State { get; }

    void Set(IMarkerModel aMarker, Model.Interfaces.TraceTypes aTraceType, bool aNoiseFlag);
    void SetAsPeak(IMarkerModel aMarker, Model.Interfaces.TraceTypes aTraceType, bool aNoiseFlag);
    void SetInterpolated(double aX, float aY, bool aNoiseFlag);
  }
}
