/*
 * Opens configuration files through a chain of readers that holds one version-1 reader with no
 * successor. A result that is an IConfiguration gets the file name recorded and its dirty flag
 * reset. Any other result comes back as null.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Persistency.Lib_Konfig.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Persistency
{
    public class ConfigurationReader
    {
        private ILibraryBaseReader _reader1;

        public ConfigurationReader()
        {
            BuildChain();
        }

        public IConfiguration Open(string filename)
        {
            IConfiguration configuration = _reader1.Open(filename) as IConfiguration;
            if (null != configuration)
            {
                configuration.Filename = filename;
                configuration.ResetDirtyFlag();
            }

            return configuration;
        }

        /// <summary>
        /// Runs once from the constructor; Open relies on _reader1 being set.
        /// </summary>
        private void BuildChain()
        {
            _reader1 = new ConcreteConfigurationReaderVersion1();
            _reader1.Successor = null;
        }
    }
}
