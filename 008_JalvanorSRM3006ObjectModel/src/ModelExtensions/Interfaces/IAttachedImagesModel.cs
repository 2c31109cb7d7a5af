/*
 * A bounded set of image slots: Image reads one by index, and SetValues fills one with a bitmap,
 * path and legend.
 */
using System.Drawing;

namespace Jalvanor.SRM3006.ObjectModel.ModelExtensions.Interfaces
{
  public interface IAttachedImagesModel
  {
    int MaxNumberOfPictures { get; }
    IImageDescriptor Image(int aIndex);
    void SetValues(int aIndex, Image aBitmap, string aPath, string aLegend);
  }
}
