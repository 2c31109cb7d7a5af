using Jalvanor.SRM3006.ObjectModel.ModelExtensions.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>
    /// Access to the images attached to a measurement; reports changes.
    /// </summary>
    public interface IAttachedImages : IAttachedImagesModel
    {
        /// <summary>
        /// The image itself at the given index.
        /// </summary>
        System.Drawing.Image Bitmap(int aIndex);

        /// <summary>
        /// Raised with the name of the value that changed.
        /// </summary>
        event ModelChangeHandler Changed;
    }
}
