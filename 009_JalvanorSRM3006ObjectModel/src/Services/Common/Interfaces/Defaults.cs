/*
 * Fixed file, folder and extension names, exposed as read-only static properties, with two
 * properties composed from them.
 */
namespace Jalvanor.SRM3006.ObjectModel.Services.Common.Interfaces
{
	public static class Defaults
	{
		private static readonly string _defaultAudioFileExtension = "wav";
		private static readonly string _defaultDatasetExtension = "srmds";
		private static readonly string _defaultDbExtension = "srmdb";
		private static readonly string _defaultDbFileName = "Database";
		private static readonly string _defaultDbDir = "Data";
		private static readonly string _defaultZipExportDir = "ZipExport";
		private static readonly string _defaultVoiceCommentFileName = "VoiceComment";

		public static string DefaultAudioFileExtension
		{
			get { return _defaultAudioFileExtension; }
		}
		public static string DefaultDatasetExtension
		{
			get { return _defaultDatasetExtension; }
		}
		public static string DefaultDbFileName
		{
			get { return _defaultDbFileName; }
		}
		public static string DefaultDbExtension
		{
			get { return _defaultDbExtension; }
		}
		/// <summary>
		/// Joins name and extension with a dot, giving "Database.srmdb".
		/// </summary>
		public static string DefaultDbFileNameWithExtension
		{
			get { return _defaultDbFileName + "." + _defaultDbExtension; }
		}
		public static string DefaultDbDir
		{
			get { return _defaultDbDir; }
		}
		public static string DefaultZipExportDir
		{
			get { return _defaultZipExportDir; }
		}
		/// <summary>
		/// Concatenates the file name and the data folder name with no separator, giving
		/// "DatabaseData".
		/// </summary>
		public static string DefaultDbSubdir
		{
			get { return _defaultDbFileName + _defaultDbDir; }
		}
		public static string DefaultVoiceCommentFileName
		{
			get { return _defaultVoiceCommentFileName; }
		}
	}
}
