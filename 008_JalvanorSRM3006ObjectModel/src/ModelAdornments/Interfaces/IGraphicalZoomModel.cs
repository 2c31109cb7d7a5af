/*
 * Keeps a full and a current display range, changed through SetFullRange, ZoomIn, ZoomOut and
 * Reset.
 */
namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces
{
  public interface IGraphicalZoomModel
  {
    IDisplayRange CurrentRange { get; }

    IDisplayRange FullRange { get; }

    void SetFullRange(IDisplayRange aFullDisplayRange);
    void Reset();
    void ZoomIn(IDisplayRange aDisplayRange);
    bool ZoomOut();

    bool IsZoomed { get; }
  }
}
