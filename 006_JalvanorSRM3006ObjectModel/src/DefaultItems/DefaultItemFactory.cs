/*
 * Hands out new default object-model instances (device memory, database, library and
 * configuration) and new readers and writers for configuration and library persistence. Each call
 * builds a fresh object with its default constructor; nothing is cached or shared between calls,
 * so callers own what they receive.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Persistency;

namespace Jalvanor.SRM3006.ObjectModel.DefaultItems
{
    /// <summary>
    /// The class has no access modifier, so it is internal, and its public members can only be
    /// reached from inside this assembly.
    /// </summary>
    class DefaultItemFactory
    {
        internal Database_DeviceMemory.Interfaces.IDeviceMemory DefaultDevMemory()
        {
            return new Database_DeviceMemory.DeviceMemory();
        }

        internal Database_DeviceMemory.Interfaces.IDatabase DefaultDatabase()
        {
            return new Database_DeviceMemory.Database();
        }

        internal ILibrary DefaultLibrary()
        {
            return new Library();
        }

        internal IConfiguration DefaultConfiguration()
        {
            return new Configuration();
        }

        public ConfigurationWriter CreateConfigurationWriter()
        {
            return new ConfigurationWriter();
        }

        public LibraryWriter CreateLibraryWriter()
        {
            return new LibraryWriter();
        }

        public ConfigurationReader CreateConfigurationReader()
        {
            return new ConfigurationReader();
        }

        public LibraryReader CreateLibraryReader()
        {
            return new LibraryReader();
        }
    }
}
