/*
 * Spectrum version of the trace access: the base keeps the collection, and this class casts it
 * back to the spectrum interface that its constructor requires.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;



namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
	public class TraceCollectionAccessSpectrum : TraceCollectionAccess, ITraceCollectionAccessSpectrum
	{
		public TraceCollectionAccessSpectrum(ITraceCollectionSpectrum aTraceCollection)
			: base(aTraceCollection)
		{
		}


		#region Properties

		public new ITraceCollectionSpectrum TraceCollection { get { return (ITraceCollectionSpectrum)_traceCollection; } }

		public ITraceCollectionTableSpectrum TraceCollectionTable
		{
			get
			{
				// Each get hands back a newly built table over the same collection.
				return new TraceCollectionTableSpectrum((ITraceCollectionSpectrum)_traceCollection);
			}
		}

		#endregion
	}
}
