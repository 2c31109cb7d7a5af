using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
	/// <summary>
	/// Factory for command list creators.
	/// </summary>
	public class CommandListCreatorFactory : CommandListCreatorFactoryBase, ICommandListFactory
	{
	    /// <summary>
		/// standard constructor
		/// </summary>
		public CommandListCreatorFactory()
		{
		}

	    /// <summary>
		/// Creates a new Instance of a Creator object
		/// </summary>
		/// <param name="info">VersionInfo</param>
		/// <returns>Command List Creator</returns>
        public override ICommandListCreator GetCreator(VersionInfo info)
		{
			ICommandListCreator creator = null;
			// Every protocol version currently falls through to the default creator.
			switch (info.ProtocollVersion)
			{
			default:
				creator = new DefaultCommandListCreator();
				break;
			}

			//transfer configuration
			creator.Configuration = this.Configuration;
			return creator;
		}

		/// <summary>
		/// Generates a Creator where we ne the key-value pair feature.
		/// </summary>
		/// <returns>Key-Value Command List Creator</returns>
        public override ICommandListCreator GetCreatorforKeyValue()
		{
			ICommandListCreator creator = null;
			// This always returns a fresh creator with the factory's configuration, the same as
			// GetCreator.
			creator = new DefaultCommandListCreator();
			creator.Configuration = this.Configuration;
			return creator;
		}
	}
}
