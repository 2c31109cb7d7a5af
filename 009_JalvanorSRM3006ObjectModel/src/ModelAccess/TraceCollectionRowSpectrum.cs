/*
 * Presents one row of a spectrum trace collection as float properties, one per trace (Act, Max,
 * MxA, Avg, MnA, Min, SpA, Ref, Std). The constructor builds a TraceCollectionRowBaseSpectrum for
 * the collection and row index. Each getter returns that trace's TraceValue on every access, with
 * no noise flags and no NaN fallback.
 */
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    public class TraceCollectionRowSpectrum : ITraceCollectionRowSpectrum
    {
        protected int _rowIndex;
        private ITraceCollectionRowBaseSpectrum _traceCollectionRowBaseSpectrum;

        public TraceCollectionRowSpectrum(ITraceCollectionSpectrum aTraceCollection, int aRowIndex)
        {
            _rowIndex = aRowIndex;
            _traceCollectionRowBaseSpectrum = new TraceCollectionRowBaseSpectrum(aTraceCollection, aRowIndex);
        }

        public float Act
        {
            get { return _traceCollectionRowBaseSpectrum.Act.TraceValue; }
        }
        public float Max
        {
            get { return _traceCollectionRowBaseSpectrum.Max.TraceValue; }
        }
        public float MxA
        {
            get { return _traceCollectionRowBaseSpectrum.MxA.TraceValue; }
        }
        public float Avg
        {
            get { return _traceCollectionRowBaseSpectrum.Avg.TraceValue; }
        }
        public float MnA
        {
            get { return _traceCollectionRowBaseSpectrum.MnA.TraceValue; }
        }
        public float Min
        {
            get { return _traceCollectionRowBaseSpectrum.Min.TraceValue; }
        }
        public float SpA
        {
            get { return _traceCollectionRowBaseSpectrum.SpA.TraceValue; }
        }
        /// <summary>
        /// Ref is the one trace in this class with no counterpart in the safety, scope or UMTS
        /// rows.
        /// </summary>
        public float Ref
        {
            get { return _traceCollectionRowBaseSpectrum.Ref.TraceValue; }
        }
        public float Std
        {
            get { return _traceCollectionRowBaseSpectrum.Std.TraceValue; }
        }
    }


}
