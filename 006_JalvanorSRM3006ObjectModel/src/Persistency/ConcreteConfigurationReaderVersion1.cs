/*
 * Reads a configuration file into a new Configuration. If this reader fails, it hands the same
 * filename to its successor, and returns null when there is none.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Persistency.Lib_Konfig.Interfaces;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Persistency
{
	internal class ConcreteConfigurationReaderVersion1 : LibraryBaseReaderVersion1
	{
		/// <summary>
		/// With no successor, this reader ends the chain.
		/// </summary>
		internal ConcreteConfigurationReaderVersion1()
			: this(null)
		{
		}

		internal ConcreteConfigurationReaderVersion1(ILibraryBaseReader successor)
		{
			Successor = successor;
		}

		public override ILibraryBase Open(string filename)
		{
			ILibraryBase library = new Configuration();

			Logger.WriteGeneral("Opening " + filename);
			bool success = Open(filename, library);
			if(!success)
			{
				if (Successor == null)
				{
					return null;
				}
				return Successor.Open(filename);						
			}

			return library;
		}
	}
}
