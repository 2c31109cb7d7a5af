/*
 * Opens library files through a chain of version readers whose head is built in the constructor,
 * then stamps the file name on the loaded library and resets its dirty flag.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Persistency.Lib_Konfig.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Persistency
{
    public class LibraryReader 
    {
        private ILibraryBaseReader _reader1;

        public LibraryReader()
        {
            BuildChain();
        }

        public ILibrary Open(string filename)
        {
            // A result that is null or not an ILibrary comes back as null and is left unchanged.
            var lib = _reader1.Open(filename) as ILibrary;

            if (lib != null)
            {
                lib.Filename = filename;
                lib.ResetDirtyFlag();
            }

            return lib;
        }

        private void BuildChain()
        {
            // The chain holds one version-1 reader. A null Successor ends the chain.
            _reader1 = new ConcreteLibraryReaderVersion1();
            _reader1.Successor = null;
        }

    }
}
