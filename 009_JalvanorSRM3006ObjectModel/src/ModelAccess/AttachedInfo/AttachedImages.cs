/*
 * Wraps an image model and passes reads of the picture limit, the descriptors and their bitmaps
 * straight through to it. SetValues writes through to the descriptor at the given index. It first
 * compares path, legend and bitmap with the values already held, and writes and raises Changed
 * only when at least one differs. The event text names the index and the parts that changed.
 * Handlers are added to and removed from Changed under the Synchronized attribute, so each add or
 * remove locks on this instance.
 */
using System.Collections.Generic;
using System.Drawing;
using Jalvanor.SRM3006.ObjectModel.ModelExtensions.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.AttachedInfo
{
    public class AttachedImages : IAttachedImages, IAttachedImagesModel
    {
        #region fields

        /// <summary>
        /// Given once by the constructor; every member reads and writes through it, and this class
        /// keeps no values of its own.
        /// </summary>
        IAttachedImagesModel _attachedImagesModel;
        /// <summary>
        /// Backing delegate for Changed; it stays null until a handler subscribes, which is why
        /// SetValues checks it before invoking.
        /// </summary>
        ModelChangeHandler _changed;

        #endregion

        #region construction and initialization

        public AttachedImages(IAttachedImagesModel aAttachedImagesModel)
        {
            _attachedImagesModel = aAttachedImagesModel;
        }

        #endregion

        #region IAttachedInformation

        /// <summary>
        /// Maximum number of files to display.
        /// </summary>
        public int MaxNumberOfPictures
        {
            get
            {
                return _attachedImagesModel.MaxNumberOfPictures;
            }
        }

        /// <summary>
        /// Data model of the picture with index aIndex.
        /// </summary>
        /// <param name="aIndex"></param>
        public IImageDescriptor Image( int aIndex )
        {
            return _attachedImagesModel.Image( aIndex );
        }

        /// <summary>
        /// Bitmap that is displayed with index aIndex.
        /// </summary>
        /// <param name="aIndex"></param>
        public System.Drawing.Image Bitmap( int aIndex )
        {
            // Unlike SetValues, this path has no range check: the index goes straight to the
            // model.
            return _attachedImagesModel.Image( aIndex ).Bitmap;
        }

        public void SetValues( int aIndex, System.Drawing.Image aBitmap, string aPath, string aLegend )
        {
            // Indices outside 0 to MaxNumberOfPictures - 1 are ignored without writing anything or
            // raising Changed.
            if ( aIndex >= 0 && aIndex < this.MaxNumberOfPictures )
            {
                // Each differing part adds its name and a comma, for example "Path,Bitmap," when
                // only the legend matches.
                string changedParameter = string.Empty;
                if ( ( _attachedImagesModel.Image( aIndex ).Path != aPath ) ) changedParameter += "Path,";
                if ( ( _attachedImagesModel.Image( aIndex ).Legend != aLegend ) ) changedParameter += "Legend,";
                // System.Drawing.Image does not overload !=, so this compares references: a new
                // bitmap with identical pixels still counts as changed.
                if ( ( _attachedImagesModel.Image( aIndex ).Bitmap != aBitmap ) ) changedParameter += "Bitmap,";
                if ( changedParameter.Length > 0 )
                {
                    // All three values are written together, even when only one of them differed.
                    _attachedImagesModel.Image( aIndex ).SetValues( aBitmap, aPath, aLegend );
                    // The trailing comma is cut off, so for index 2 with a new path and bitmap,
                    // handlers receive "2.Path,Bitmap".
                    if ( _changed != null ) _changed( aIndex.ToString() + "." + changedParameter.Remove( changedParameter.Length - 1 ) );
                }
            }
        }

        /// <summary>
        /// Triggered when any of the information changes.
        /// </summary>
        public event ModelChangeHandler Changed
        {
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
            add { _changed += value; }
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
            remove { _changed -= value; }
        }

        #endregion
    }
}
