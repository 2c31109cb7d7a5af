/*
 * Chain of readers: each one opens a file as an ILibraryBase and can point to a Successor.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Persistency.Lib_Konfig.Interfaces
{
    internal interface ILibraryBaseReader
    {
        ILibraryBaseReader Successor { get; set; }
        ILibraryBase Open(string filename);
    }
}
