/*
 * One image with its file path and legend, all three written together by SetValues.
 */
using System.Drawing;

namespace Jalvanor.SRM3006.ObjectModel.ModelExtensions.Interfaces
{
  public interface IImageDescriptor
  {
    string Path { get; }
    string Legend { get; }
    Image Bitmap { get; }

    void SetValues(Image aBitmap, string aPath, string aLegend);
  }
}
