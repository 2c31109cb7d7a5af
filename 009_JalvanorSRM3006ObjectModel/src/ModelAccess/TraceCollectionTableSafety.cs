/*
 * Table of safety rows over a safety trace collection; each read builds a new
 * TraceCollectionRowSafety for the requested row index.
 */
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    #region Safety
    public class TraceCollectionTableSafety : TraceCollectionTable<ITraceCollection, ITraceCollectionRowSafety>, ITraceCollectionTableSafety
    {
        public TraceCollectionTableSafety(ITraceCollectionSafety aTraceCollection)
            : base(aTraceCollection)
        {
        }

        /// <summary>
        /// Hides the base indexer so callers get the safety row type; the cast holds because the
        /// constructor only accepts a safety collection.
        /// </summary>
        public new ITraceCollectionRowSafety this[int aRowIndex]
        {
            get
            {
                return new TraceCollectionRowSafety((ITraceCollectionSafety)_collection, aRowIndex);
            }
            set
            {
                Add(value);
            }
        }

        /// <summary>
        /// Called by the base indexer and enumerator.
        /// </summary>
        protected override ITraceCollectionRowSafety CreatNewRow(ITraceCollection aTraceCollection, int aRowIndex)
        {
            return new TraceCollectionRowSafety((ITraceCollectionSafety)aTraceCollection, aRowIndex);
        }
    }
    #endregion Safety
}
