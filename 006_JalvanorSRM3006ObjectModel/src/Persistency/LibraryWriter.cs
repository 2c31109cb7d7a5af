/*
 * Saves libraries through the base writer and gives "nralib", without a leading dot, as the
 * default extension.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Persistency
{
    public class LibraryWriter: LibraryBaseWriter
    {
        public override bool Save(string filename, ILibraryBase libraryBase)
        {
            return base.Save(filename, libraryBase);
        }

        public override string DefaultExtension
        {
            get { return "nralib"; }
        }
    }
}
