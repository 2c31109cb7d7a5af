/*
 * Wraps an attached-info model so that changes to its note, location description and images are
 * reported from one place. Either constructor first settles the model, taken as given or built
 * from a sub-measurement, and then SetInternalChangeEvents creates one wrapper per part and
 * subscribes to it. Each part's change string is raised again on this object's Changed, with the
 * part name and a dot in front, so a listener here can tell which part changed.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelExtensions.AttachedInfo;
using Jalvanor.SRM3006.ObjectModel.ModelExtensions.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.AttachedInfo
{
    public class AttachedInfo : IAttachedInfo
    {
        private IAttachedInfoModel _attachedInfoModel;
        
        private AttachedNote _note;
        private LocationDescription _location;
        private AttachedImages _images;        
        
        public event ModelChangeHandler Changed;

        public AttachedInfo(IAttachedInfoModel aAttachedInfoModel)
        {
            _attachedInfoModel = aAttachedInfoModel;
            // This call must come after the assignment above, because the wrappers are built from
            // the model's Note, Location and Images members.
            SetInternalChangeEvents();
        }

        private void SetInternalChangeEvents()
        {
            _note = new AttachedNote(_attachedInfoModel.Note);
            _note.Changed += AttachedNote_Changed;

            _location = new LocationDescription(_attachedInfoModel.Location);
            _location.Changed += LocationDescription_Changed;

            _images = new AttachedImages(_attachedInfoModel.Images);
            _images.Changed += AttachedImages_Changed;
        }

        public AttachedInfo(ISubMeasurement aSubMeasurement)
        {
            // The builder supplies a model initialised from the sub-measurement, and the wrappers
            // are then attached exactly as in the other constructor.
            _attachedInfoModel = AttachedInfoModelBuilder.GetInitializedAttachedInfoModel(aSubMeasurement);
            SetInternalChangeEvents();
        }

        private void AttachedNote_Changed(string aChange)
        {
            if (Changed != null)
            {
                // For example, a note change reported as "abc" reaches subscribers here as
                // "AttachedNote.abc"; when nobody is subscribed, the change is dropped.
                Changed("AttachedNote." + aChange);
            }
        }


        private void LocationDescription_Changed(string aChange)
        {
            if (Changed != null)
            {
                Changed("LocationDescription." + aChange);
            }
        }
        
        private void AttachedImages_Changed(string aChange)
        {
            if (Changed != null)
            {
                Changed("AttachedImages." + aChange);
            }
        }
            
        /// <summary>
        /// Returns the wrapper created at construction, and every call returns the same instance.
        /// </summary>
        public IAttachedNote Note
        {
            get
            {
                return _note;
            }
        }

        public ILocationDescription Location
        {
            get
            {
                return _location;
            }
        }

        public IAttachedImages Images
        {
            get
            {
                return _images;
            }
        }

    }
}
