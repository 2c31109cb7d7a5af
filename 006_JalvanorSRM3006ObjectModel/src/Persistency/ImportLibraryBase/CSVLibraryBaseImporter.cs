/*
 * Wraps an import strategy and returns what it reads from a CSV stream as a T. The caller supplies
 * the column and decimal separators, and the strategy does the parsing.
 */
using System.IO;

using Jalvanor.SRM3006.ObjectModel.Persistency.ImportLibraryBase.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Persistency.ImportLibraryBase
{
    /// <summary>
    /// T is limited to reference types with a long name so the strategy's result can be cast with
    /// "as".
    /// </summary>
    public class CSVLibraryBaseImporter<T> where T : class, IItemLongNameBase
    {
        private ILibraryBaseImportStrategy _importStrategy = null;
        private ILibraryBaseImportStrategy ImportStrategy
        {
            get
            {
                return _importStrategy;
            }
            set
            {
                _importStrategy = value;
            }
        }

        public CSVLibraryBaseImporter(ILibraryBaseImportStrategy strategy)
        {
            // The strategy is stored before the null check, but a null strategy still makes the
            // constructor throw.
            this.ImportStrategy = strategy;

            if (strategy == null)
            {
                throw new System.ArgumentException("Not yet implemented");
            }
        }

        public T Import(StreamReader reader, ColumnSeperator colSeparator, DecimalSeperator decSeparator)
        {
            // If the strategy returns an item that is not a T, or null, the caller gets null
            // rather than an exception.
            IItemLongNameBase tmp = ImportStrategy.Import(reader, colSeparator, decSeparator);
            return tmp as T;
        }

        public T Import(StreamReader reader, ColumnSeperator colSeparator, DecimalSeperator decSeparator, out int lineIndex)
        {
            // The line index comes from the strategy, and the cast to T works as in the overload
            // above.
            IItemLongNameBase tmp = ImportStrategy.Import(reader, colSeparator, decSeparator, out lineIndex);
            return tmp as T;
        }
    }
}
