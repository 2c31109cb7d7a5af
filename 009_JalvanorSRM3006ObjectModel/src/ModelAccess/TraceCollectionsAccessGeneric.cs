/*
 * A list of trace value collections that also keeps a reference to the ITraceCollections source it
 * belongs to. The source is fixed at construction and exposed read-only. The list itself starts
 * empty and is filled through the normal List members.
 */
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    /// <summary>
    /// This different classes and interfaces list trace data within collections for faster processing.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="U"></typeparam>
    /// <typeparam name="IVALUE"></typeparam>
    public class TraceCollectionsAccessGeneric<T, U, COLLECTION, IVALUE> :
        List<COLLECTION>,
        ITraceCollectionsAccessGeneric<T, U, COLLECTION, IVALUE>
        where T : Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.ITraceBase<U> 
        where U : ITraceBaseValue
        where IVALUE : Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ITrace<ITraceValue>
        where COLLECTION : IList<IVALUE>
    {
        /// <summary>
        /// Only stores the source; it does not copy or enumerate any of its collections into this
        /// list.
        /// </summary>
        public TraceCollectionsAccessGeneric(ITraceCollections<T, U, COLLECTION, IVALUE> aTraceCollections)
        {
            _traceCollections = aTraceCollections;
        }

        public ITraceCollections<T, U, COLLECTION, IVALUE> TraceCollections
        {
            get
            {
                return _traceCollections;
            }
        }

        /// <summary>
        /// Readonly, so the source reference cannot be swapped after construction, even though the
        /// list contents can change.
        /// </summary>
        private readonly ITraceCollections<T, U, COLLECTION, IVALUE> _traceCollections;
    }
}
