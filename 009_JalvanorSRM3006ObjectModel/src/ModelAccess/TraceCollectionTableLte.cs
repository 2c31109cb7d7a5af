/*
 * Table of LTE rows over an LTE trace collection; each read builds a new TraceCollectionRowLte for
 * the requested index.
 */
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    #region LTE
    public class TraceCollectionTableLte : TraceCollectionTable<ITraceCollection, ITraceCollectionRowLte>, ITraceCollectionTableLte
    {
        public TraceCollectionTableLte(ITraceCollectionLte aTraceCollection)
            : base(aTraceCollection)
        {
        }

        /// <summary>
        /// Hides the base indexer to return the LTE row type; the cast holds because the
        /// constructor only accepts an LTE collection.
        /// </summary>
        public new ITraceCollectionRowLte this[int aRowIndex]
        {
            get
            {
                return new TraceCollectionRowLte((ITraceCollectionLte)_collection, aRowIndex);
            }
            set
            {
                Add(value);
            }
        }

        /// <summary>
        /// Called by the base indexer and enumerator.
        /// </summary>
        protected override ITraceCollectionRowLte CreatNewRow(ITraceCollection aTraceCollection, int aRowIndex)
        {
            return new TraceCollectionRowLte((ITraceCollectionLte)aTraceCollection, aRowIndex);
        }
    }
    #endregion LTE
}
