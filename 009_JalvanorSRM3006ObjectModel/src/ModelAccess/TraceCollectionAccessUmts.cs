/*
 * Binds the base trace access to UMTS collections, casting the stored field back to the interface
 * its constructor accepts.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;



namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
	public class TraceCollectionAccessUmts : TraceCollectionAccess, ITraceCollectionAccessUmts
	{
		public TraceCollectionAccessUmts(ITraceCollectionUmts aTraceCollection)
			: base(aTraceCollection)
		{
		}


		#region Properties

		public new ITraceCollectionUmts TraceCollection { get { return (ITraceCollectionUmts)_traceCollection; } }

		public ITraceCollectionTableUmts TraceCollectionTable
		{
			get
			{
				// Returns a new table instance on every read of the property.
				return new TraceCollectionTableUmts((ITraceCollectionUmts)_traceCollection);
			}
		}

		#endregion
	}
}
