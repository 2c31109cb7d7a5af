/*
 * Gives typed access to one row of a UMTS trace collection, combining the row's trace values with
 * UMTS-only data. The trace properties delegate to the base row and cast to ITraceValueUmts, while
 * Code and IsSelected index the collection's per-row lists with the row index. The properties
 * ending in Umts instead read ValuesUmtsAdditional from the whole trace rather than from the row.
 * When the trace is missing or carries no such data, they return a new empty ValuesUmtsAdditional,
 * so callers never receive null from them.
 */
using Jalvanor.SRM3006.ObjectModel.Model;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    // 7.2: hier aufgezaehlte Traces
    public class TraceCollectionRowBaseUmts : TraceCollectionRowBase, ITraceCollectionRowBaseUmts
    {
        // wird von OffsetTable verwendet
        public TraceCollectionRowBaseUmts(ITraceCollectionUmts aTraceCollection, int aRowIndex) : 
            base(aTraceCollection, aRowIndex)
        {
        }

        /// <summary>
        /// Factory override so that values created through it are TraceValueUmts and pass the casts
        /// in this class.
        /// </summary>
        override protected ITraceValue CreateNew()
        {
            return new TraceValueUmts();
        }

        // 7.2:
        public new ITraceValueUmts Act { get { return (ITraceValueUmts)base.Act; } }
        /// <summary>
        /// Like Act, these hide the base members with new, so a base-typed reference returns the
        /// untyped values. A value that is not ITraceValueUmts makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public new ITraceValueUmts Avg { get { return (ITraceValueUmts)base.Avg; } }
        public new ITraceValueUmts Max { get { return (ITraceValueUmts)base.Max; } }
        public new ITraceValueUmts MaxPeak { get { return (ITraceValueUmts)base.MaxPeak; } }
        public new ITraceValueUmts MaxRMS { get { return (ITraceValueUmts)base.MaxRMS; } }
        public new ITraceValueUmts Min { get { return (ITraceValueUmts)base.Min; } }
        public new ITraceValueUmts MnA { get { return (ITraceValueUmts)base.MnA; } }
        public new ITraceValueUmts MxA { get { return (ITraceValueUmts)base.MxA; } }
        public new ITraceValueUmts Peak { get { return (ITraceValueUmts)base.Peak; } }
        public new ITraceValueUmts RMS { get { return (ITraceValueUmts)base.RMS; } }
        public new ITraceValueUmts SpA { get { return (ITraceValueUmts)base.SpA; } }
        public new ITraceValueUmts Std { get { return (ITraceValueUmts)base.Std; } }

        /// <summary>
        /// 7.2:
        /// </summary>
        /// <returns>Code</returns>
        public short Code { get { return ((ITraceCollectionUmts)_traceCollection).Codes[_rowIndex]; } }

        /// <summary>
        /// 7.2:
        /// </summary>
        /// <returns>code is selected</returns>
        public bool IsSelected { get { return ((ITraceCollectionUmts)_traceCollection).IsSelected[_rowIndex]; } }

        /// <summary>
        /// 7.4: Zusaetzliche UMTS Werte zum Metrix Protokoll
        /// </summary>
        /// <returns>bisher ValuesUmtsAdditional</returns>
        public IValuesUmtsAdditional ActUmts 
        { 
            // Returns an empty ValuesUmtsAdditional if the Act trace is not available. Otherwise
            // it fetches the trace and casts it to ITraceUmts, throwing InvalidCastException if it
            // is another type, then returns its ValuesUmtsAdditional, or an empty one if that is
            // null. The result belongs to the trace, so every row of the collection gets the same
            // object for Act.
            get 
            {
                // On the non-null path GetTrace is called twice, once for the null check and once
                // for the result, so both calls have to yield the same trace for the check to mean
                // anything.
                return _traceCollection.IsTraceAvailable(TraceTypes.Act)
                               ? (((ITraceUmts)_traceCollection.GetTrace(TraceTypes.Act)).ValuesUmtsAdditional != null
                                       ? ((ITraceUmts)_traceCollection.GetTrace(TraceTypes.Act)).ValuesUmtsAdditional
                                       : new ValuesUmtsAdditional())
                               : new ValuesUmtsAdditional(); 
            } 
        }

        /// <summary>
        /// 7.4: Zusaetzliche UMTS Werte zum Metrix Protokoll
        /// </summary>
        /// <returns>bisher ValuesUmtsAdditional</returns>
        public IValuesUmtsAdditional AvgUmts 
        { 
            // Same pattern as ActUmts for the Avg trace. The empty fallback is a new instance on
            // each read, so edits to it are not stored anywhere.
            get 
            {
                return _traceCollection.IsTraceAvailable(TraceTypes.Avg)
                               ? (((ITraceUmts)_traceCollection.GetTrace(TraceTypes.Avg)).ValuesUmtsAdditional != null
                                       ? ((ITraceUmts)_traceCollection.GetTrace(TraceTypes.Avg)).ValuesUmtsAdditional
                                       : new ValuesUmtsAdditional())
                               : new ValuesUmtsAdditional(); 
            } 
        }

        /// <summary>
        /// 7.4: Zusaetzliche UMTS Werte zum Metrix Protokoll
        /// </summary>
        /// <returns>bisher ValuesUmtsAdditional</returns>
        public IValuesUmtsAdditional MaxUmts 
        { 
            // Same pattern for Max. The row index plays no part here, so the value is the Max
            // trace's shared additional data, not this row's own.
            get 
            {
                return _traceCollection.IsTraceAvailable(TraceTypes.Max)
                               ? (((ITraceUmts)_traceCollection.GetTrace(TraceTypes.Max)).ValuesUmtsAdditional !=
                                  null
                                       ? ((ITraceUmts)_traceCollection.GetTrace(TraceTypes.Max)).ValuesUmtsAdditional
                                       : new ValuesUmtsAdditional())
                               : new ValuesUmtsAdditional(); 
            } 
        }

        /// <summary>
        /// 7.4: Zusaetzliche UMTS Werte zum Metrix Protokoll
        /// </summary>
        /// <returns>bisher ValuesUmtsAdditional</returns>
        public IValuesUmtsAdditional MinUmts 
        { 
            // Same pattern for Min, giving an empty ValuesUmtsAdditional when the Min trace is
            // unavailable or has no additional values.
            get 
            {
                return _traceCollection.IsTraceAvailable(TraceTypes.Min)
                               ? (((ITraceUmts)_traceCollection.GetTrace(TraceTypes.Min)).ValuesUmtsAdditional !=
                                  null
                                       ? ((ITraceUmts)_traceCollection.GetTrace(TraceTypes.Min)).ValuesUmtsAdditional
                                       : new ValuesUmtsAdditional())
                               : new ValuesUmtsAdditional(); 
            } 
        }

        /// <summary>
        /// 7.4: Zusaetzliche UMTS Werte zum Metrix Protokoll
        /// </summary>
        /// <returns>bisher ValuesUmtsAdditional</returns>
        public IValuesUmtsAdditional MnAUmts 
        { 
            // Same pattern for the MnA trace, with the same shared-per-trace result and empty
            // fallback.
            get 
            {
                return _traceCollection.IsTraceAvailable(TraceTypes.MnA)
                               ? (((ITraceUmts)_traceCollection.GetTrace(TraceTypes.MnA)).ValuesUmtsAdditional !=
                                  null
                                       ? ((ITraceUmts)_traceCollection.GetTrace(TraceTypes.MnA)).ValuesUmtsAdditional
                                       : new ValuesUmtsAdditional())
                               : new ValuesUmtsAdditional(); 
            } 
        }

        /// <summary>
        /// 7.4: Zusaetzliche UMTS Werte zum Metrix Protokoll
        /// </summary>
        /// <returns>bisher ValuesUmtsAdditional</returns>
        public IValuesUmtsAdditional MxAUmts 
        { 
            get 
            {
                // Same pattern for the MxA trace.
                return _traceCollection.IsTraceAvailable(TraceTypes.MxA)
                               ? (((ITraceUmts)_traceCollection.GetTrace(TraceTypes.MxA)).ValuesUmtsAdditional !=
                                  null
                                       ? ((ITraceUmts)_traceCollection.GetTrace(TraceTypes.MxA)).ValuesUmtsAdditional
                                       : new ValuesUmtsAdditional())
                               : new ValuesUmtsAdditional(); 
            } 
        }

        /// <summary>
        /// 7.4: Zusaetzliche UMTS Werte zum Metrix Protokoll
        /// </summary>
        /// <returns>bisher ValuesUmtsAdditional</returns>
        public IValuesUmtsAdditional StdUmts 
        { 
            get 
            {
                // Same pattern for the Std trace.
                return _traceCollection.IsTraceAvailable(TraceTypes.Std)
                               ? (((ITraceUmts)_traceCollection.GetTrace(TraceTypes.Std)).ValuesUmtsAdditional !=
                                  null
                                       ? ((ITraceUmts)_traceCollection.GetTrace(TraceTypes.Std)).ValuesUmtsAdditional
                                       : new ValuesUmtsAdditional())
                               : new ValuesUmtsAdditional(); 
            } 
        }

        /// <summary>
        /// gibt den Zugriff auf einen Trace per TraceType; die Anzahl der Traces koennen unterschiedlich sein
        /// </summary>
        public new ITraceValueUmts getValue(TraceTypes aTraceType)
        {
            // Narrows the base lookup by trace type to ITraceValueUmts, so whatever the base
            // returns for the given type must be a UMTS value or the cast throws.
            return (ITraceValueUmts)base.getValue(aTraceType);
        }

    }
}
