using System;


using Jalvanor.SRM3006.ObjectModel.ModelExtensions.Interfaces;




namespace Jalvanor.SRM3006.ObjectModel.ModelExtensions.AttachedInfo
{
	/// <summary> Storage model of attached notes. </summary>
	[Serializable]
	public class AttachedNoteModel : IAttachedNoteModel
	{
		/// <summary>
		/// Starts with an empty string, so a new note never returns null text.
		/// </summary>
		public AttachedNoteModel()
		{
			_noteText = String.Empty;
		}

		/// <summary>
		/// The given text is kept as is, including null.
		/// </summary>
		public AttachedNoteModel( string aNoteText )
		{
			_noteText = aNoteText;
		}




		/// <summary> Sets the text of note. </summary>
		public void SetValues( string aNoteText )
		{
			// Replaces the whole text; null is stored unchanged.
			_noteText = aNoteText;
		}



		/// <summary> Retrieves the text of note. </summary>
		public string NoteText
		{
			get { return _noteText; }
		}

		string _noteText;
	}
}
