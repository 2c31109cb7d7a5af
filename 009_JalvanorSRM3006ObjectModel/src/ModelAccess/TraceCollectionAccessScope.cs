/*
 * Scope flavour of the trace access: it stores a scope collection through the base class and
 * re-exposes it under its own type by casting.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;



namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
	public class TraceCollectionAccessScope : TraceCollectionAccess, ITraceCollectionAccessScope
	{
		public TraceCollectionAccessScope(ITraceCollectionScope aTraceCollection)
			: base(aTraceCollection)
		{
		}


		#region Properties

		public new ITraceCollectionScope TraceCollection { get { return (ITraceCollectionScope)_traceCollection; } }

		public ITraceCollectionTableScope TraceCollectionTable
		{
			get
			{
				// The table wrapper is rebuilt on each read of the property.
				return new TraceCollectionTableScope((ITraceCollectionScope)_traceCollection);
			}
		}

		#endregion
	}
}
