/*
 * Presents a trace collection as a table of rows. Row i is built on demand by the abstract
 * CreatNewRow, the row count is the length of the collection's first entry, and enumeration yields
 * rows from 0 up to that count.
 */
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    public abstract class TraceCollectionTable<COLLECTION, COLLECTIONROW> : List<COLLECTIONROW>, ITraceCollectionTable<COLLECTION, COLLECTIONROW>
        where COLLECTION : ITraceCollection
    {
        protected COLLECTION _collection = default(COLLECTION);
        
        public TraceCollectionTable(COLLECTION aCollection)
        {
            _collection = aCollection;
        }

        /// <summary>
        /// Hides the List indexer. Reading builds a fresh row object on every call instead of
        /// returning a stored one, and writing appends the value to the list without using
        /// aRowIndex.
        /// </summary>
        public COLLECTIONROW this[int aRowIndex]
        {
            get
            {
                return CreatNewRow(_collection, aRowIndex);
            }
            set
            {
                base.Add(value);
            }
        }

        /// <summary>
        /// Number of rows are the number of items in trace collection
        /// </summary>
        public int Count
        {
            get
            {
                // Only the first entry's length counts: entries of 500 and 300 values give 500
                // rows. An empty collection gives 0 rows, so enumeration yields nothing.
                return (_collection.Count > 0) ? _collection[0].Count : 0;
            }
        }

        public IEnumerator<COLLECTIONROW> GetEnumerator()
        {
            int enumeratorIndex = 0;
            while (enumeratorIndex < Count)
            {
                COLLECTIONROW traceCollectionRow = this[enumeratorIndex];
                yield return traceCollectionRow;
                enumeratorIndex++;
            }
        }

        protected abstract COLLECTIONROW CreatNewRow(COLLECTION aCollection, int aRowIndex);
    }
}
