/*
 * Exposes one trace of a TraceCollectionTzm as a read-only-looking list of Y values without
 * copying them. The stored TraceTypes value picks a TraceType, which selects the trace in the
 * collection, and each read goes straight to that trace's TraceValues. The indexer, Count and
 * GetEnumerator hide the List<Y> members, and the indexer clears the inherited list on every
 * access, so the base list never holds data. RowIndexValid guards every indexed access and throws
 * instead of returning false.
 */
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    public class TraceOfFloats<Y, T, U> : List<Y>, ITraceOfFloats<Y, T, U>
        where T : ITraceBase<U>
        where U : ITraceBaseValueGeneric<Y>, ITraceBaseValue
    {
        /// <summary>
        /// Source of all values; every read asks it afresh for the trace, so later changes to the
        /// collection show up immediately.
        /// </summary>
        private TraceCollectionTzm<T, U> _traceCollectionTzm;
        /// <summary>
        /// Fixed at construction; chooses which trace of the collection this list presents.
        /// </summary>
        private TraceTypes _traceType;

        #region ctors
        /// <summary>
        /// Constructor
        /// </summary>
        public TraceOfFloats(TraceCollectionTzm<T, U> aTraceCollectionTzm, TraceTypes aTraceType)
        {
            _traceCollectionTzm = aTraceCollectionTzm;
            _traceType = aTraceType;
        }        
        #endregion

        /// <summary>
        /// Get path: map _traceType to TraceType, validate the row against that trace, then read
        /// the value. For example, MxA maps to Max_Avg and SpA to SAvg, and any unlisted value
        /// falls back to Act.
        /// </summary>
        public Y this[int aRowIndex]
        {
            get
            {
                var trace = default(T);
                var traceType = TraceType.Act;
                // Empties the inherited List<Y> storage; the values shown come only from the trace
                // collection.
                Clear();
                try
                {
                    switch (_traceType)
                    {
                        case TraceTypes.Act:
                            traceType = TraceType.Act;
                            break;
                        case TraceTypes.Avg:
                            traceType = TraceType.Avg;
                            break;
                        case TraceTypes.Max:
                            traceType = TraceType.Max;
                            break;
                        case TraceTypes.MxA:
                            traceType = TraceType.Max_Avg;
                            break;
                        case TraceTypes.MaxPeak:
                            traceType = TraceType.Max_Peak;
                            break;
                        case TraceTypes.MaxRMS:
                            traceType = TraceType.Max_RMS;
                            break;
                        case TraceTypes.Min:
                            traceType = TraceType.Min;
                            break;
                        case TraceTypes.MnA:
                            traceType = TraceType.Min_Avg;
                            break;
                        case TraceTypes.Peak:
                            traceType = TraceType.Peak;
                            break;
                        case TraceTypes.RMS:
                            traceType = TraceType.RMS;
                            break;
                        case TraceTypes.SpA:
                            traceType = TraceType.SAvg;
                            break;
                        case TraceTypes.Std:
                            traceType = TraceType.STD;
                            break;
                        default:
                            traceType = TraceType.Act;
                            break;
                    }
                }
                catch (System.Exception exc)
                {
                    throw exc;
                }

                trace = GetTrace(traceType, aRowIndex);
                Y valueLocal = GetTraceValue(trace, aRowIndex);
                return valueLocal;
            }
            // Each branch validates the row against the trace chosen by _traceType and fetches
            // that trace, while the traceType handed to SetTraceValue is Act in every branch.
            set
            {
                var trace = default(T);
                var traceType = TraceType.Act;
                Clear();
                try
                {
                    switch (_traceType)
                    {
                        case TraceTypes.Act:
                            traceType = TraceType.Act;
                            trace = RowIndexValid(TraceType.Act, aRowIndex) ? _traceCollectionTzm.GetTrace(TraceType.Act) : default(T);
                            break;
                        case TraceTypes.Avg:
                            traceType = TraceType.Act;
                            trace = RowIndexValid(TraceType.Avg, aRowIndex) ? _traceCollectionTzm.GetTrace(TraceType.Avg) : default(T);
                            break;
                        case TraceTypes.Max:
                            traceType = TraceType.Act;
                            trace = RowIndexValid(TraceType.Max, aRowIndex) ? _traceCollectionTzm.GetTrace(TraceType.Max) : default(T);
                            break;
                        case TraceTypes.MxA:
                            traceType = TraceType.Act;
                            trace = RowIndexValid(TraceType.Max_Avg, aRowIndex) ? _traceCollectionTzm.GetTrace(TraceType.Max_Avg) : default(T);
                            break;
                        case TraceTypes.MaxPeak:
                            traceType = TraceType.Act;
                            trace = RowIndexValid(TraceType.Max_Peak, aRowIndex) ? _traceCollectionTzm.GetTrace(TraceType.Max_Peak) : default(T);
                            break;
                        case TraceTypes.MaxRMS:
                            traceType = TraceType.Act;
                            trace = RowIndexValid(TraceType.Max_RMS, aRowIndex) ? _traceCollectionTzm.GetTrace(TraceType.Max_RMS) : default(T);
                            break;
                        case TraceTypes.Min:
                            traceType = TraceType.Act;
                            trace = RowIndexValid(TraceType.Min, aRowIndex) ? _traceCollectionTzm.GetTrace(TraceType.Min) : default(T);
                            break;
                        case TraceTypes.MnA:
                            traceType = TraceType.Act;
                            trace = RowIndexValid(TraceType.Min_Avg, aRowIndex) ? _traceCollectionTzm.GetTrace(TraceType.Min_Avg) : default(T);
                            break;
                        case TraceTypes.Peak:
                            traceType = TraceType.Act;
                            trace = RowIndexValid(TraceType.Peak, aRowIndex) ? _traceCollectionTzm.GetTrace(TraceType.Peak) : default(T);
                            break;
                        case TraceTypes.RMS:
                            traceType = TraceType.Act;
                            trace = RowIndexValid(TraceType.RMS, aRowIndex) ? _traceCollectionTzm.GetTrace(TraceType.RMS) : default(T);
                            break;
                        case TraceTypes.SpA:
                            traceType = TraceType.Act;
                            trace = RowIndexValid(TraceType.SAvg, aRowIndex) ? _traceCollectionTzm.GetTrace(TraceType.SAvg) : default(T);
                            break;
                        case TraceTypes.Std:
                            traceType = TraceType.Act;
                            trace = RowIndexValid(TraceType.STD, aRowIndex) ? _traceCollectionTzm.GetTrace(TraceType.STD) : default(T);
                            break;
                        default:
                            traceType = TraceType.Act;
                            break;
                    }
                }
                catch (System.Exception exc)
                {
                    throw exc;
                }

                if (aRowIndex >= trace.TraceValues.Count) trace.TraceValues.Add(default(U));
                SetTraceValue(trace, traceType, aRowIndex, value);
            }
        }

        /// <summary>
        /// Uses the same TraceTypes to TraceType mapping as the indexer getter and returns that
        /// trace's value count, not the count of the inherited list.
        /// </summary>
        public int Count
        {
            get
            {
                var traceType = TraceType.Act;
                switch (_traceType)
                {
                    case TraceTypes.Act:
                        traceType = TraceType.Act;
                        break;
                    case TraceTypes.Avg:
                        traceType = TraceType.Avg;
                        break;
                    case TraceTypes.Max:
                        traceType = TraceType.Max;
                        break;
                    case TraceTypes.MxA:
                        traceType = TraceType.Max_Avg;
                        break;
                    case TraceTypes.MaxPeak:
                        traceType = TraceType.Max_Peak;
                        break;
                    case TraceTypes.MaxRMS:
                        traceType = TraceType.Max_RMS;
                        break;
                    case TraceTypes.Min:
                        traceType = TraceType.Min;
                        break;
                    case TraceTypes.MnA:
                        traceType = TraceType.Min_Avg;
                        break;
                    case TraceTypes.Peak:
                        traceType = TraceType.Peak;
                        break;
                    case TraceTypes.RMS:
                        traceType = TraceType.RMS;
                        break;
                    case TraceTypes.SpA:
                        traceType = TraceType.SAvg;
                        break;
                    case TraceTypes.Std:
                        traceType = TraceType.STD;
                        break;
                    default:
                        traceType = TraceType.Act;
                        break;
                }
                // An empty trace gives 0, so enumeration yields nothing and any indexed read
                // throws.
                return _traceCollectionTzm.GetTrace(traceType).TraceValues.Count;
            }
        }

        /// <summary>
        /// Yields this[0], this[1] and so on, re-reading Count before each step, so a trace that
        /// grows or shrinks during enumeration changes how many values come out. Because this
        /// method hides the base one rather than overriding it, a variable typed as List&lt;Y&gt;
        /// binds to the List&lt;Y&gt; enumerator instead, which sees the always-emptied base list.
        /// </summary>
        public new  IEnumerator<Y> GetEnumerator()
        {
            int enumeratorIndex = 0;
            while (enumeratorIndex < Count)
            {
                var traceValue = this[enumeratorIndex];
                yield return traceValue;                
                enumeratorIndex++;
            }
        }

        protected T GetTrace(TraceType aTraceTypeTzm, int aRowIndex)
        {
            // RowIndexValid either returns true or throws, so a trace is returned only for an
            // in-range row.
            var trace = RowIndexValid(aTraceTypeTzm, aRowIndex) ? _traceCollectionTzm.GetTrace(aTraceTypeTzm) : default(T);
            return trace;
        }

        protected Y GetTraceValue(T aTrace, int aRowIndex)
        {
            // U is constrained to ITraceBaseValueGeneric<Y>, so the cast holds for any non-null
            // element, and TraceBaseValue supplies the typed value.
            Y value = ((ITraceBaseValueGeneric<Y>)aTrace.TraceValues[aRowIndex]).TraceBaseValue;
            return value;
        }

        protected void SetTraceValue(T aTrace, TraceType aTraceTypeTzm, int aRowIndex, Y aTraceValue)
        {
        }

        /// <summary>
        /// Valid rows are 0 through Count - 1 of the named trace. With 5 values, row 4 passes,
        /// while rows 5 and -1 throw. With no values, every row throws.
        /// </summary>
        protected bool RowIndexValid(TraceType aTraceType, int aRowIndex)
        {
            if ((aRowIndex > (_traceCollectionTzm.GetTrace(aTraceType).TraceValues.Count - 1)) || (aRowIndex<0))
            {
                throw new System.Exception("Index is out-of-bounds.");
            }
            return true;
        }
    }  
}
