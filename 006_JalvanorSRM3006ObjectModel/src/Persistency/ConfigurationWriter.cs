/*
 * Saves configurations with the base library writer unchanged, giving them nracfg as their own
 * default extension.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Persistency
{
    public class ConfigurationWriter : LibraryBaseWriter
    {
        public override bool Save(string filename, ILibraryBase libraryBase)
        {
            return base.Save(filename, libraryBase);
        }

        public override string DefaultExtension
        {
            get { return "nracfg"; }
        }

    }
}
