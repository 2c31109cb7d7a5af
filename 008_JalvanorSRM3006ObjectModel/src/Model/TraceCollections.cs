/*
 * A base for a list of trace collections, where each list entry is itself a list of trace values.
 * Subclasses decide which entry GetTraceCollection returns for a TraceTypes value. The parameters
 * given to the constructor stay with the list and can be read through TraceCollectionsParams,
 * while the list itself starts empty.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// abstract base class to implement trace collections for trace collection item of a sub measurement
	/// </summary>
	[Serializable]
	public abstract class TraceCollections<T, U, COLLECTION, IVALUE> : List<COLLECTION>, ITraceCollections<T, U, COLLECTION, IVALUE>
		where T : ITraceBase<U>
		where U : ITraceBaseValue
		where COLLECTION : IList<IVALUE>
		where IVALUE : ITrace<ITraceValue>
	{

		#region protected field

		protected readonly ITraceCollectionsParams _traceCollectionsParams;

		#endregion


		#region constructor

		public TraceCollections(ITraceCollectionsParams aTraceCollectionsParams)
		{
			_traceCollectionsParams = aTraceCollectionsParams;
		}

		#endregion

		#region ITraceCollections Members

		/// <summary>
		/// Subclasses map a trace type to one of the collections held in this list.
		/// </summary>
		public abstract COLLECTION GetTraceCollection(TraceTypes aTraceType);

		public ITraceCollectionsParams TraceCollectionsParams
		{
			get { return _traceCollectionsParams; }
		}

		#endregion
	}
}
