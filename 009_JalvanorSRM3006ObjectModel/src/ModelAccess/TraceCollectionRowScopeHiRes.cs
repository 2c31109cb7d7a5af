/*
 * Presents one row of a high-resolution scope trace collection as flat float properties. It reads
 * through a TraceCollectionRowBaseScopeHiRes built from the collection and row index passed to the
 * constructor. Every getter returns its trace's TraceValue directly. Unlike
 * TraceCollectionRowScope, a NaN stays NaN with no detector fallback, and there is no overdrive
 * flag.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    public class TraceCollectionRowScopeHiRes : ITraceCollectionRowScopeHiRes
    {
        protected int _rowIndex;
        private ITraceCollectionRowBaseScopeHiRes _traceCollectionRowBaseScope;

        public TraceCollectionRowScopeHiRes(ITraceCollectionScopeHiRes aTraceCollection, int aRowIndex)
        {
            _rowIndex = aRowIndex;
            // All getters read this object on each access; nothing is cached in this class.
            _traceCollectionRowBaseScope = new TraceCollectionRowBaseScopeHiRes(aTraceCollection, aRowIndex);
        }

        public float Act
        {
            get { return _traceCollectionRowBaseScope.Act.TraceValue; }
        }
        public float Max
        {
            get { return _traceCollectionRowBaseScope.Max.TraceValue; }
        }
        public float Avg
        {
            get { return _traceCollectionRowBaseScope.Avg.TraceValue; }
        }
        public float Min
        {
            get { return _traceCollectionRowBaseScope.Min.TraceValue; }
        }
        public float Std
        {
            get { return _traceCollectionRowBaseScope.Std.TraceValue; }
        }
        public float I
        {
            get { return _traceCollectionRowBaseScope.I.TraceValue; }
        }
        public float Q
        {
            get { return _traceCollectionRowBaseScope.Q.TraceValue; }
        }
    }


}
