/*
 * Presents an ITraceCollectionScopeHiRes as a table of typed rows: the TraceCollectionTable base
 * takes the collection, and each row is a TraceCollectionRowScopeHiRes pairing that collection
 * with a row index.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    public class TraceCollectionTableScopeHiRes : TraceCollectionTable<ITraceCollection, ITraceCollectionRowScopeHiRes>, ITraceCollectionTableScopeHiRes
    {
        public TraceCollectionTableScopeHiRes(ITraceCollectionScopeHiRes aTraceCollection)
            : base(aTraceCollection)
        { }

        public new ITraceCollectionRowScopeHiRes this[int aRowIndex]
        {
            get
            {
                // Each read builds a new wrapper, so repeated reads of one index return distinct
                // objects.
                return new TraceCollectionRowScopeHiRes((ITraceCollectionScopeHiRes)_collection, aRowIndex);
            }
            set
            {
                // aRowIndex plays no part here; the assigned row goes to the base Add.
                Add(value);                
            }
        }

        protected override ITraceCollectionRowScopeHiRes CreatNewRow(ITraceCollection aTraceCollection, int aRowIndex)
        {
            return new TraceCollectionRowScopeHiRes((ITraceCollectionScopeHiRes)aTraceCollection, aRowIndex);
        }
    }
}
