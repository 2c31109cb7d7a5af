/*
 * Flattens one level recorder row into plain properties. The constructor builds a
 * TraceCollectionRowBaseLevelRecorder for the same collection and row index. Each property reads
 * one trace from that wrapped row and returns either its float TraceValue or its NoiseFlag.
 * Nothing is cached, so every read goes back through the wrapped row to the collection.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    // 7.2: hier aufgezaehlte Traces
    public class TraceCollectionRowLevelRecorder : ITraceCollectionRowLevelRecorder
    {
        private int _rowIndex;
        /// <summary>
        /// Wrapped typed row that performs all lookups; it is created once in the constructor and
        /// never replaced.
        /// </summary>
        private ITraceCollectionRowBaseLevelRecorder _traceCollectionRowBaseLevelRecorder;

        public TraceCollectionRowLevelRecorder(ITraceCollectionLevelRecorder aTraceCollection, int aRowIndex)
        {
            _rowIndex = aRowIndex;
            // Passes the collection and index on unchanged, so this object always reads the same
            // row as the wrapped one.
            _traceCollectionRowBaseLevelRecorder = new TraceCollectionRowBaseLevelRecorder(aTraceCollection, aRowIndex);
        }

        /// <summary>
        /// A trace's value and noise flag come out as two properties, here MaxPeak and MaxPeakNF.
        /// Each one fetches the trace value separately, so reading both performs two lookups.
        /// </summary>
        public float MaxPeak
        {
            get 
            {
                return _traceCollectionRowBaseLevelRecorder.MaxPeak.TraceValue;
            }
        }


        public Model.Interfaces.NoiseFlag MaxPeakNF
        {
            get 
            {
                return _traceCollectionRowBaseLevelRecorder.MaxPeak.NoiseFlag;
            }
        }

        public float Peak 
        { 
            get
            {
                return _traceCollectionRowBaseLevelRecorder.Peak.TraceValue;
            } 
        }

        public Model.Interfaces.NoiseFlag PeakNF
        { 
            get
            {
                return _traceCollectionRowBaseLevelRecorder.Peak.NoiseFlag;
            } 
        }

        public float MaxRMS
        { 
            get
            {
                return _traceCollectionRowBaseLevelRecorder.MaxRMS.TraceValue;
            } 
        }

        public Model.Interfaces.NoiseFlag MaxRMSNF 
        { 
            get
            {
                return _traceCollectionRowBaseLevelRecorder.MaxRMS.NoiseFlag;
            } 
        }

        public float RMS 
        { 
            get
            {
                return _traceCollectionRowBaseLevelRecorder.RMS.TraceValue;
            } 
        }

        public Model.Interfaces.NoiseFlag RMSNF 
        { 
            get
            {
                return _traceCollectionRowBaseLevelRecorder.RMS.NoiseFlag;
            } 
        }

        public float SpA 
        { 
            get
            {
                return _traceCollectionRowBaseLevelRecorder.SpA.TraceValue;
            } 
        }

        public Model.Interfaces.NoiseFlag SpANF 
        { 
            get
            {
                return _traceCollectionRowBaseLevelRecorder.SpA.NoiseFlag;
            } 
        }

        /// <summary>
        /// Std exposes only its TraceValue through this class, read from the wrapped row in the
        /// same way as the other traces.
        /// </summary>
        public float Std
        { 
            get
            {
                return _traceCollectionRowBaseLevelRecorder.Std.TraceValue;
            } 
        }
    }
}
