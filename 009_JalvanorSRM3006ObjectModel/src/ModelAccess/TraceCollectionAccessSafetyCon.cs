/*
 * Specialises the trace access for SafetyCon collections; because only that interface reaches the
 * base constructor, casting the readonly field back in the hiding property always matches.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;



namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
	public class TraceCollectionAccessSafetyCon : TraceCollectionAccess, ITraceCollectionAccessSafetyCon
	{
		public TraceCollectionAccessSafetyCon(ITraceCollectionSafetyCon aTraceCollection)
			: base(aTraceCollection)
		{
		}


		#region Properties

		public new ITraceCollectionSafetyCon TraceCollection { get { return (ITraceCollectionSafetyCon)_traceCollection; } }

		public ITraceCollectionTableSafetyCon TraceCollectionTable
		{
			get
			{
				// A new table object is built on each get, so callers should keep the one they
				// use.
				return new TraceCollectionTableSafetyCon((ITraceCollectionSafetyCon)_traceCollection);
			}
		}

		#endregion
	}
}
