/*
 * Display window with double-precision X bounds and single-precision Y bounds.
 */
namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces
{
  public interface IDisplayRange
  {
    double Xmax { get; }
    double Xmin { get; }
    float Ymax { get; }
    float Ymin { get; }
  }
}
