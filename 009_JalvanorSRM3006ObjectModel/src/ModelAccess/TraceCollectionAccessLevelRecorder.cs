/*
 * Gives typed access to a level-recorder trace collection: the base class stores it, and the
 * hiding TraceCollection property casts it back, which holds because the constructor accepts only
 * that interface and the base field is readonly.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;



namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
	public class TraceCollectionAccessLevelRecorder : TraceCollectionAccess, ITraceCollectionAccessLevelRecorder
	{
		public TraceCollectionAccessLevelRecorder(ITraceCollectionLevelRecorder aTraceCollection)
			: base(aTraceCollection)
		{
		}


		#region Properties

		public new ITraceCollectionLevelRecorder TraceCollection { get { return (ITraceCollectionLevelRecorder)_traceCollection; } }

		public ITraceCollectionTableLevelRecorder TraceCollectionTable
		{
			get
			{
				// Each read of this property builds a new table object over the same collection.
				return new TraceCollectionTableLevelRecorder((ITraceCollectionLevelRecorder)_traceCollection);
			}
		}

		#endregion
	}
}
