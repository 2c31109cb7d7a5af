/*
 * Groups a note, a location description and an image set attached to a measurement. The
 * parameterless constructor creates fresh default models, while the other stores the given ones.
 * Init clears all three through their SetValues methods. It sets the coordinates from GPS data or
 * to NaN, and keeps the location's current MapService.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelExtensions.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelExtensions.AttachedInfo
{
    [Serializable]
    public class AttachedInfoModel : IAttachedInfoModel
    {
        private IAttachedNoteModel _note;
        private ILocationDescriptionModel _location;
        private IAttachedImagesModel _images;

        public AttachedInfoModel()
        {
            SetToDefaults();
        }

        public AttachedInfoModel(
            IAttachedNoteModel aNote,
            ILocationDescriptionModel aLocation,
            IAttachedImagesModel aImages)
        {
            _note = aNote;
            _location = aLocation;
            _images = aImages;
        }

        /// <summary>
        /// Calls members on all three models, so with the second constructor none of them may be
        /// null.
        /// </summary>
        public void Init(GPSFlag aGpsFlag, Double aLatitude, Double aLongitude)
        {
            _note.SetValues(string.Empty);

            // Only GPSFlag.No gives NaN coordinates; any other flag value stores the given
            // latitude and longitude.
            if (aGpsFlag == GPSFlag.No)
            {
                _location.SetValues(string.Empty, string.Empty,
                    double.NaN, double.NaN,
                    _location.MapService);
            }
            else
            {
                _location.SetValues(string.Empty, string.Empty,
                    aLatitude, aLongitude, _location.MapService);
            }

            // Image slots 0 to 3 are reset one by one, each with a null image and two empty
            // strings.
            _images.SetValues(0, null, string.Empty, string.Empty);
            _images.SetValues(1, null, string.Empty, string.Empty);
            _images.SetValues(2, null, string.Empty, string.Empty);
            _images.SetValues(3, null, string.Empty, string.Empty);
        }

        private void SetToDefaults()
        {
            _note = new AttachedNoteModel();
            _location = new LocationDescriptionModel();
            _images = new AttachedImagesModel();
        }

        #region Public properties

        public IAttachedNoteModel Note
        {
            get { return _note; }
        }

        public ILocationDescriptionModel Location
        {
            get { return _location; }
        }

        public IAttachedImagesModel Images
        {
            get { return _images; }
        }
        #endregion
    }
}
