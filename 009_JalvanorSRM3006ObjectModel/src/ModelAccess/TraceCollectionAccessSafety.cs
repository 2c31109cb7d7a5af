/*
 * Safety variant of the trace access: the constructor only takes a safety collection, so the
 * property that hides the base one can cast the stored field back to that type.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;



namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
	public class TraceCollectionAccessSafety : TraceCollectionAccess, ITraceCollectionAccessSafety
	{
		public TraceCollectionAccessSafety(ITraceCollectionSafety aTraceCollection)
			: base(aTraceCollection)
		{
		}


		#region Properties

		public new ITraceCollectionSafety TraceCollection { get { return (ITraceCollectionSafety)_traceCollection; } }

		public ITraceCollectionTableSafety TraceCollectionTable
		{
			get
			{
				// Every access to this getter returns a new table instance.
				return new TraceCollectionTableSafety((ITraceCollectionSafety)_traceCollection);
			}
		}

		#endregion
	}
}
