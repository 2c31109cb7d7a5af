/*
 * Table of SafetyCon rows over a SafetyCon trace collection; each read builds a new
 * TraceCollectionRowSafetyCon for the requested row index.
 */
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    #region SafetyCon
    public class TraceCollectionTableSafetyCon : TraceCollectionTable<ITraceCollection, ITraceCollectionRowSafetyCon>, ITraceCollectionTableSafetyCon
    {
        public TraceCollectionTableSafetyCon(ITraceCollectionSafetyCon aTraceCollection)
            : base(aTraceCollection)
        {
        }

        /// <summary>
        /// Hides the base indexer so callers get the SafetyCon row type; the cast holds because the
        /// constructor only accepts a SafetyCon collection.
        /// </summary>
        public new ITraceCollectionRowSafetyCon this[int aRowIndex]
        {
            get
            {
                return new TraceCollectionRowSafetyCon((ITraceCollectionSafetyCon)_collection, aRowIndex);
            }
            set
            {
                Add(value);
            }
        }

        /// <summary>
        /// Called by the base indexer and enumerator.
        /// </summary>
        protected override ITraceCollectionRowSafetyCon CreatNewRow(ITraceCollection aTraceCollection, int aRowIndex)
        {
            return new TraceCollectionRowSafetyCon((ITraceCollectionSafetyCon)aTraceCollection, aRowIndex);
        }
    }
    #endregion SafetyCon
}
