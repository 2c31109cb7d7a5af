/*
 * Typed access to high-resolution scope collections; the hiding TraceCollection property casts the
 * base field, matching the only type its constructor accepts.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;



namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
	public class TraceCollectionAccessScopeHiRes : TraceCollectionAccess, ITraceCollectionAccessScopeHiRes
	{
		public TraceCollectionAccessScopeHiRes(ITraceCollectionScopeHiRes aTraceCollection)
			: base(aTraceCollection)
		{
		}


		#region Properties

		public new ITraceCollectionScopeHiRes TraceCollection { get { return (ITraceCollectionScopeHiRes)_traceCollection; } }

		public ITraceCollectionTableScopeHiRes TraceCollectionTable
		{
			get
			{
				// Reading this property constructs a new table each time rather than returning a
				// stored one.
				return new TraceCollectionTableScopeHiRes((ITraceCollectionScopeHiRes)_traceCollection);
			}
		}

		#endregion
	}
}
