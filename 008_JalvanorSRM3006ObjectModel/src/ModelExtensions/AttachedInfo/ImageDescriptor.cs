/*
 * Mutable holder for one attached image, its file path and its legend text. The parameterless
 * constructor starts with no image and empty strings. AttachedImagesModel uses it to fill its
 * slots before SetValues replaces the contents.
 */
using System;
using System.Drawing;
using IImageDescriptor = Jalvanor.SRM3006.ObjectModel.ModelExtensions.Interfaces.IImageDescriptor;

namespace Jalvanor.SRM3006.ObjectModel.ModelExtensions.AttachedInfo
{
    /// <summary>
    /// class AttachedImage
    /// gets initialized by constructor.
    /// </summary>
	[Serializable]
    internal class ImageDescriptor : IImageDescriptor
    {
        // data
        private Image _bitmap;
        private string _legend;
        private string _path;

        public ImageDescriptor( Image aBitmap, string aPath, string aLegend )
        {
            _bitmap = aBitmap;
            _path   = aPath;
            _legend = aLegend;
        }
        public ImageDescriptor()
        {
            _bitmap = null;
            _path = String.Empty;
            _legend = String.Empty;
        }

        #region IImageDescriptor Members

        public  Image  Bitmap
        {
	        get { return _bitmap; }
        }

        public  string Path
        {
	        get { return _path; }
        }

        public string Legend
        {
	        get { return _legend ; }
        }

        /// <summary>
        /// Overwrites all three fields together. Passing null for any of them clears that value
        /// instead of keeping the old one.
        /// </summary>
        public void SetValues(Image aBitmap, string aPath, string aLegend)
        {
            _bitmap = aBitmap;
            _path = aPath;
            _legend = aLegend;
        }
        #endregion
    }
}
