/*
 * Table of scope rows over a scope trace collection; each read builds a new
 * TraceCollectionRowScope for the requested row index.
 */
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    #region Scope
    public class TraceCollectionTableScope : TraceCollectionTable<ITraceCollection, ITraceCollectionRowScope>, ITraceCollectionTableScope
    {
        public TraceCollectionTableScope(ITraceCollectionScope aTraceCollection)
            : base(aTraceCollection)
        {
        }

        /// <summary>
        /// Hides the base indexer so callers get the scope row type; the cast holds because the
        /// constructor only accepts a scope collection.
        /// </summary>
        public new ITraceCollectionRowScope this[int aRowIndex]
        {
            get
            {
                return new TraceCollectionRowScope((ITraceCollectionScope)_collection, aRowIndex);
            }
            set
            {
                Add(value);
            }
        }

        /// <summary>
        /// Called by the base indexer and enumerator.
        /// </summary>
        protected override ITraceCollectionRowScope CreatNewRow(ITraceCollection aTraceCollection, int aRowIndex)
        {
            return new TraceCollectionRowScope((ITraceCollectionScope)aTraceCollection, aRowIndex);
        }
    }
    #endregion Scope
}
