/*
 * Wraps an IAttachedNoteModel and adds change notification: NoteText is read straight from the
 * wrapped model, while SetValues forwards new text to it and then raises Changed with "NoteText".
 */
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelExtensions.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.AttachedInfo
{
    public class AttachedNote : Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces.IAttachedNote, IAttachedNoteModel
    {
        #region Member Variables

        private IAttachedNoteModel _attachedNoteModel;

        #endregion

        #region Constructors

        public AttachedNote(IAttachedNoteModel aAttachedNoteModel)
        {
            _attachedNoteModel = aAttachedNoteModel;
        }

        #endregion

        #region Methods

        public void SetValues(string aNoteText)
        {
            // Strings compare by value, so passing the current text again, or null when it is
            // already null, skips both the model update and the event.
            if (_attachedNoteModel.NoteText != aNoteText)
            {
                _attachedNoteModel.SetValues(aNoteText);
                if (Changed != null)
                {
                    Changed("NoteText");
                }
            }
        }

        #endregion

        #region Events

        public event ModelChangeHandler Changed;

        #endregion

        #region Properties

        public string NoteText
        {
            get { return _attachedNoteModel.NoteText; }
        }

        #endregion
    }
}
