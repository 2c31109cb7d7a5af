/*
 * The interface has no NoteText setter, so SetValues is how the note changes.
 */
namespace Jalvanor.SRM3006.ObjectModel.ModelExtensions.Interfaces
{
  public interface IAttachedNoteModel
  {
    string NoteText { get; }

    void SetValues(string aNoteText);
  }
}
