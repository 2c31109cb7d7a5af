/*
 * Presents an ITraceCollectionSpectrum as a table in the same way, with TraceCollectionRowSpectrum
 * objects as rows over the collection and an index.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    public class TraceCollectionTableSpectrum : TraceCollectionTable<ITraceCollection, ITraceCollectionRowSpectrum>, ITraceCollectionTableSpectrum
    {
        public TraceCollectionTableSpectrum(ITraceCollectionSpectrum aTraceCollection)
            : base(aTraceCollection)
        { }

        /// <summary>
        /// Hides the base indexer so callers get ITraceCollectionRowSpectrum rather than the base
        /// row type; setting ignores aRowIndex and calls Add.
        /// </summary>
        public new ITraceCollectionRowSpectrum this[int aRowIndex]
        {
            get
            {
                return new TraceCollectionRowSpectrum((ITraceCollectionSpectrum)_collection, aRowIndex);
            }
            set
            {
                Add(value);                
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if aTraceCollection is not an
        /// ITraceCollectionSpectrum.
        /// </summary>
        protected override ITraceCollectionRowSpectrum CreatNewRow(ITraceCollection aTraceCollection, int aRowIndex)
        {
            return new TraceCollectionRowSpectrum((ITraceCollectionSpectrum)aTraceCollection, aRowIndex);
        }
    }

}
