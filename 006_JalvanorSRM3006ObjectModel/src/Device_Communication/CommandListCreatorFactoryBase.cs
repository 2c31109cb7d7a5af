using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
	/// <summary>
	/// Factory for a command list creator, which will parse certain command.
	/// </summary>
	public abstract class CommandListCreatorFactoryBase
	{
		/// <summary>
		/// Configuration
		/// </summary>
		private ILibraryBase _configuration;

		/// <summary>
		/// Creates a Creator instance.
		/// </summary>
		/// <param name="info">Versioninfo</param>
		/// <returns>Command List Creator</returns>
		public abstract ICommandListCreator GetCreator(VersionInfo info);

		/// <summary>
		/// Singleton.
		/// </summary>
		/// <returns> Singleton object</returns>
		public abstract ICommandListCreator GetCreatorforKeyValue();

		/// <summary>
		/// Library Configuration for a asscociated library.
		/// </summary>
		public ILibraryBase Configuration
		{
			get
			{
				// Null until a caller sets it. Creators produced by the factory receive whatever
				// is set at the time they are created.
				return this._configuration;
			}
			set
			{
				this._configuration = value;
			}
		}
	}
}
