/*
 * Presents one row of a UMTS trace collection, reading through a TraceCollectionRowBaseUmts built
 * from the collection and row index in the constructor. Two families of properties sit side by
 * side. The first gives plain float values from the Act, Max, MxA, Avg, MnA, Min and Std traces.
 * The second gives, for the same trace kinds, UMTS entries (ActUmts, MaxUmts and so on), each with
 * an analog value, its NoiseFlag and a total value. Code and IsSelected pass through row-level
 * values of the base object. Nothing is cached, and every getter reads the base object when
 * called.
 */
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    public class TraceCollectionRowUmts : ITraceCollectionRowUmts
    {
        /// <summary>
        /// Protected, so derived classes can see the row number; the getters below go through the
        /// row base object instead.
        /// </summary>
        protected int _rowIndex;
        private ITraceCollectionRowBaseUmts _traceCollectionRowBaseUmts;

        public TraceCollectionRowUmts(ITraceCollectionUmts aTraceCollection, int aRowIndex)
        {
            _rowIndex = aRowIndex;
            _traceCollectionRowBaseUmts = new TraceCollectionRowBaseUmts(aTraceCollection, aRowIndex);
        }

        public float Act
        {
            get { return _traceCollectionRowBaseUmts.Act.TraceValue; }
        }
        public float Max
        {
            get { return _traceCollectionRowBaseUmts.Max.TraceValue; }
        }
        public float MxA
        {
            get { return _traceCollectionRowBaseUmts.MxA.TraceValue; }
        }
        public float Avg
        {
            get { return _traceCollectionRowBaseUmts.Avg.TraceValue; }
        }
        public float MnA
        {
            get { return _traceCollectionRowBaseUmts.MnA.TraceValue; }
        }
        public float Min
        {
            get { return _traceCollectionRowBaseUmts.Min.TraceValue; }
        }
        public float Std
        {
            get { return _traceCollectionRowBaseUmts.Std.TraceValue; }
        }
        
        /// <summary>
        /// Code and IsSelected are row-level values read straight from the base object rather than
        /// from a trace entry, so they have no value and noise-flag pair.
        /// </summary>
        public short Code { 
            get {return  _traceCollectionRowBaseUmts.Code; }
        }
        public bool IsSelected {
            get { return _traceCollectionRowBaseUmts.IsSelected; }
        }


        /// <summary>
        /// From here on, each trace kind is read from its UMTS entry instead of the plain trace
        /// used above. For example, ActAnalog and ActTotal come from ActUmts, while Act comes from
        /// the Act trace; these are separate entries on the base object.
        /// </summary>
        public float ActAnalog
        {
            get { return _traceCollectionRowBaseUmts.ActUmts.AnalogValue; }
        }
        public NoiseFlag ActAnalogNF
        {
            get { return _traceCollectionRowBaseUmts.ActUmts.AnalogNF; }
        }
        public float ActTotal
        {
            get { return _traceCollectionRowBaseUmts.ActUmts.TotalValue; }
        }
        public float MaxAnalog
        {
            get { return _traceCollectionRowBaseUmts.MaxUmts.AnalogValue; }
        }
        public NoiseFlag MaxAnalogNF
        {
            get { return _traceCollectionRowBaseUmts.MaxUmts.AnalogNF; }
        }
        public float MaxTotal
        {
            get { return _traceCollectionRowBaseUmts.MaxUmts.TotalValue; }
        }
        public float MxA_Analog
        {
            get { return _traceCollectionRowBaseUmts.MxAUmts.AnalogValue; }
        }
        public NoiseFlag MxA_AnalogNF
        {
            get { return _traceCollectionRowBaseUmts.MxAUmts.AnalogNF; }
        }
        public float MxATotal
        {
            get { return _traceCollectionRowBaseUmts.MxAUmts.TotalValue; }
        }
        public float AvgAnalog
        {
            get { return _traceCollectionRowBaseUmts.AvgUmts.AnalogValue; }
        }
        public NoiseFlag AvgAnalogNF
        {
            get { return _traceCollectionRowBaseUmts.AvgUmts.AnalogNF; }
        }
        public float AvgTotal
        {
            get { return _traceCollectionRowBaseUmts.AvgUmts.TotalValue; }
        }
        public float MnA_Analog
        {
            get { return _traceCollectionRowBaseUmts.MnAUmts.AnalogValue; }
        }
        public NoiseFlag MnA_AnalogNF
        {
            get { return _traceCollectionRowBaseUmts.MnAUmts.AnalogNF; }
        }
        public float MnATotal
        {
            get { return _traceCollectionRowBaseUmts.MnAUmts.TotalValue; }
        }
        public float MinAnalog
        {
            get { return _traceCollectionRowBaseUmts.MinUmts.AnalogValue; }
        }
        public NoiseFlag MinAnalogNF
        {
            get { return _traceCollectionRowBaseUmts.MinUmts.AnalogNF; }
        }
        public float MinTotal
        {
            get { return _traceCollectionRowBaseUmts.MinUmts.TotalValue; }
        }
        /// <summary>
        /// As with every trace kind in this class, Std's noise flag is read only from the UMTS
        /// entry's AnalogNF, and the total value has no flag of its own.
        /// </summary>
        public float StdAnalog
        {
            get { return _traceCollectionRowBaseUmts.StdUmts.AnalogValue; }
        }
        public NoiseFlag StdAnalogNF
        {
            get { return _traceCollectionRowBaseUmts.StdUmts.AnalogNF; }
        }
        public float StdTotal
        {
            get { return _traceCollectionRowBaseUmts.StdUmts.TotalValue; }
        }

    }


}
