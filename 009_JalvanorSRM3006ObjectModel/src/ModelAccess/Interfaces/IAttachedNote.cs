using Jalvanor.SRM3006.ObjectModel.ModelExtensions.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>
    /// Access to the note attached to a measurement; reports changes.
    /// </summary>
    public interface IAttachedNote : IAttachedNoteModel
    {
        /// <summary>
        /// Raised with the name of the value that changed.
        /// </summary>
        event ModelChangeHandler Changed;
    }
}
