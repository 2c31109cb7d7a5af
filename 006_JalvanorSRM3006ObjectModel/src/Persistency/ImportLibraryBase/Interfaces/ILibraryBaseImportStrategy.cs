/*
 * Imports one long-named item from a text stream whose columns and decimals follow the chosen
 * separators. The second overload also reports a line index through an out parameter.
 */
using System.IO;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Persistency.ImportLibraryBase.Interfaces
{
    public interface ILibraryBaseImportStrategy
    {
        IItemLongNameBase Import(StreamReader reader, ColumnSeperator colSeperator, DecimalSeperator decSeperator);
        IItemLongNameBase Import(StreamReader reader, ColumnSeperator colSeparator, DecimalSeperator decSeparator, out int lineIndex);
    }
}
