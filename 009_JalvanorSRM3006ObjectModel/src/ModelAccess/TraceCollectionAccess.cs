/*
 * Holds a trace collection given at construction and looks up traces in it by type, wrapping the
 * match as a float view; subclasses read the stored collection through the protected field.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
	public class TraceCollectionAccess : ITraceCollectionAccess
	{
		protected readonly ITraceCollection _traceCollection;

		public TraceCollectionAccess(ITraceCollection aTraceCollection)
		{
			_traceCollection = aTraceCollection;
		}

		public ITraceVirtAsFloats getTraceAsFloats(ITraceAsValues aTrace)
		{
			ITraceVirtAsFloats result = null;

			// The loop never stops early, so the last trace with a matching type is wrapped; with
			// no match the result stays null.
			foreach (ITraceAsValues trace in _traceCollection) {
				if (trace.TraceParams.TraceType == aTrace.TraceParams.TraceType) {
					result = new TraceVirtAsFloats(trace);
				}
			}
			return result;
		}


		#region Properties

		public ITraceCollection TraceCollection { get { return _traceCollection; } }

		#endregion
	}
}
