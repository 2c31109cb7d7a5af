using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
     /// <summary>
     /// The list stores rows, but reading by index ignores the stored item and builds a new row
     /// from the collections on every access.
     /// </summary>
     public abstract class TraceCollectionsTableGeneric<T, U, COLLECTION, IVALUE, COLLECTIONS, COLLECTIONSROW> :
        List<COLLECTIONSROW>,
        ITraceCollectionsTableGeneric<T, U, COLLECTION, IVALUE, COLLECTIONS, COLLECTIONSROW>
        where T : Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.ITraceBase<U> 
        where U : ITraceBaseValue
        where IVALUE : Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITrace<ITraceValue>
        where COLLECTION : IList<IVALUE>
        where COLLECTIONS : Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITraceCollections<T, U, COLLECTION, IVALUE>
    {
        public TraceCollectionsTableGeneric(COLLECTIONS aCollections)
        {
            _traceCollections = aCollections;
        }
        /// <summary>
        /// Gets a row specific value for a row/col index. col index is identified by type
        /// 
        /// The member does not support set operation, use SetAt(int, COLLECTION) instead to set a row value.
        /// The member does not create an array. Mapping is calculated at every access!
        /// </summary>
        /// <param name="aRowIndex"></param>
        /// <returns></returns>
        public virtual new COLLECTIONSROW this[int aRowIndex]
        {
            // Row access preferred for charting!
            // Col access (FrequencyIndex) preferred for cell level access and single value Get/Set
            get
            {
                // Each call returns a freshly created row, so two reads of the same index give
                // distinct objects.
                return CreatNewRow(_traceCollections, aRowIndex);
            }
            set
            {
                // Assigning through the indexer appends the value and ignores aRowIndex.
                Add(value);
            }
        }

        protected abstract COLLECTIONSROW CreatNewRow(COLLECTIONS aCollections, int aRowIndex);

        protected COLLECTIONS _traceCollections = default(COLLECTIONS);

        /// <summary>
        /// Enumeration runs up to the base list Count, so only as many rows as were added are
        /// yielded, each rebuilt from the collections.
        /// </summary>
        public new System.Collections.Generic.IEnumerator<COLLECTIONSROW> GetEnumerator()
        {
            int enumeratorIndex = 0;
            while (enumeratorIndex < Count)
            {
                COLLECTIONSROW traceCollectionRow = this[enumeratorIndex];
                yield return traceCollectionRow;
                enumeratorIndex++;
            }
        }
    }
}
