/*
 * Presents one row of a safety trace collection as flat properties. The constructor builds a
 * TraceCollectionRowBaseSafety for the given collection and row index. Every getter reads through
 * that object each time it is called, and nothing is copied or cached in this class. Each trace
 * kind (Act, RMS, Max, MxA, Avg, MnA, Min, SpA) is exposed as a float value plus its NoiseFlag.
 * Std has only its value, and the service name, Fmin, Fmax and Rbw come from the row's Service
 * entry.
 */
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    public class TraceCollectionRowSafety : ITraceCollectionRowSafety
    {
        /// <summary>
        /// Protected, so derived classes can see the row number; the getters in this class read
        /// through the row base object instead.
        /// </summary>
        protected int _rowIndex;
        private ITraceCollectionRowBaseSafety _traceCollectionRowBaseSafety;

        public TraceCollectionRowSafety(ITraceCollectionSafety aTraceCollection, int aRowIndex)
        {
            _rowIndex = aRowIndex;
            // Every property below depends on this object, so the collection and index passed in
            // decide which row each getter reports.
            _traceCollectionRowBaseSafety = new TraceCollectionRowBaseSafety(aTraceCollection, aRowIndex);
        }

        public float Act
        {
            get { return _traceCollectionRowBaseSafety.Act.TraceValue; }
        }

        public NoiseFlag ActNF
        {
            get { return _traceCollectionRowBaseSafety.Act.NoiseFlag; }
        }

        public float RMS
        {
            get { return _traceCollectionRowBaseSafety.RMS.TraceValue; }
        }

        public NoiseFlag RMSNF
        {
            get { return _traceCollectionRowBaseSafety.RMS.NoiseFlag; }
        }

        public float Max
        {
            get { return _traceCollectionRowBaseSafety.Max.TraceValue; }
        }

        public NoiseFlag MaxNF
        {
            get { return _traceCollectionRowBaseSafety.Max.NoiseFlag; }
        }

        public float MxA
        {
            get { return _traceCollectionRowBaseSafety.MxA.TraceValue; }
        }

        public NoiseFlag MxANF
        {
            get { return _traceCollectionRowBaseSafety.MxA.NoiseFlag; }
        }

        public float Avg
        {
            get { return _traceCollectionRowBaseSafety.Avg.TraceValue; }
        }

        public NoiseFlag AvgNF
        {
            get { return _traceCollectionRowBaseSafety.Avg.NoiseFlag; }
        }

        public float MnA
        {
            get { return _traceCollectionRowBaseSafety.MnA.TraceValue; }
        }

        public NoiseFlag MnANF
        {
            get { return _traceCollectionRowBaseSafety.MnA.NoiseFlag; }
        }

        public float Min
        {
            get { return _traceCollectionRowBaseSafety.Min.TraceValue; }
        }

        public NoiseFlag MinNF
        {
            get { return _traceCollectionRowBaseSafety.Min.NoiseFlag; }
        }

        public float SpA
        {
            get { return _traceCollectionRowBaseSafety.SpA.TraceValue; }
        }

        public NoiseFlag SpANF
        {
            get { return _traceCollectionRowBaseSafety.SpA.NoiseFlag; }
        }

        /// <summary>
        /// Service, Fmin, Fmax and Rbw all read the row's Service entry rather than a trace entry,
        /// so they carry no noise flag.
        /// </summary>
        public string Service
        {
            get { return _traceCollectionRowBaseSafety.Service.ServiceName; }
        }

        public double Fmin
        {
            get { return _traceCollectionRowBaseSafety.Service.Fmin; }
        }

        public double Fmax
        {
            get { return _traceCollectionRowBaseSafety.Service.Fmax; }
        }

        public double Rbw
        {
            get { return _traceCollectionRowBaseSafety.Service.Rbw; }
        }

        public float Std
        {
            get { return _traceCollectionRowBaseSafety.Std.TraceValue; }
        }
    }
}
