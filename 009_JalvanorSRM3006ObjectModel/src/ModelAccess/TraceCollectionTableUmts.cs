/*
 * Presents an ITraceCollectionUmts as a table: the TraceCollectionTable base takes the collection,
 * and rows are TraceCollectionRowUmts objects pairing it with an index.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    public class TraceCollectionTableUmts : TraceCollectionTable<ITraceCollection, ITraceCollectionRowUmts>, ITraceCollectionTableUmts
    {
        public TraceCollectionTableUmts(ITraceCollectionUmts aTraceCollection)
            : base(aTraceCollection)
        { }

        public new ITraceCollectionRowUmts this[int aRowIndex]
        {
            get
            {
                // A new row object is built on every read and none is cached.
                return new TraceCollectionRowUmts((ITraceCollectionUmts)_collection, aRowIndex);
            }
            set
            {
                Add(value);                
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException unless aTraceCollection is an ITraceCollectionUmts.
        /// </summary>
        protected override ITraceCollectionRowUmts CreatNewRow(ITraceCollection aTraceCollection, int aRowIndex)
        {
            return new TraceCollectionRowUmts((ITraceCollectionUmts)aTraceCollection, aRowIndex);
        }
    }    
}
