/*
 * Keeps a fixed set of four image slots for attaching pictures together with a path and a legend.
 * The constructor fills every slot with an empty ImageDescriptor, so a read within range never
 * returns null. Out-of-range indexes are ignored on write and answered with null on read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Jalvanor.SRM3006.ObjectModel.ModelExtensions.Interfaces;

namespace  Jalvanor.SRM3006.ObjectModel.ModelExtensions.AttachedInfo
{
    /// <summary>
    /// class AttachedImagesModel
    /// </summary>
    [Serializable]
    public class AttachedImagesModel : IAttachedImagesModel
    {
        private IList<IImageDescriptor> _images;

        public AttachedImagesModel()
        {
            _images = new List<IImageDescriptor>();
            // The loop is bounded by MaxNumberOfPictures so that the list length matches the range
            // checks in Image and SetValues.
            for (int i = 0; i < MaxNumberOfPictures; i++) 
            {
                _images.Add(new ImageDescriptor());
            }
        }

        #region IAttachedImagesModel Members

        public int MaxNumberOfPictures
        {
            get { return 4; }
        }

        public IImageDescriptor Image(int aIndex)
        {
            if (aIndex >= 0 && aIndex < MaxNumberOfPictures)
            {
                return _images[aIndex];
            }
            return null;
        }

        public void SetValues(int aIndex, Image aBitmap, string aPath, string aLegend)
        {
            if (aIndex >= 0 && aIndex < MaxNumberOfPictures)
            {
                _images[aIndex].SetValues(aBitmap, aPath, aLegend);
            }
        }
        #endregion
    }
}
