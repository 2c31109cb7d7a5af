/*
 * Narrows the base access class to LTE trace collections; the cast in the hiding property matches
 * the constructor's parameter type, since the readonly base field cannot be reassigned afterwards.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;



namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    public class TraceCollectionAccessLte : TraceCollectionAccess, ITraceCollectionAccessLte
    {
		public TraceCollectionAccessLte(ITraceCollectionLte aTraceCollection)
			: base(aTraceCollection)
		{
		}


        #region Properties

        public new ITraceCollectionLte TraceCollection { get { return (ITraceCollectionLte)_traceCollection; } }

		public ITraceCollectionTableLte TraceCollectionTable 
        { 
            get
            {
				// A fresh table wrapper is created on every get, not cached.
				return new TraceCollectionTableLte((ITraceCollectionLte)_traceCollection); 
            }
        }

        #endregion
    }
}
