using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    /// <summary>
    /// List-like view over one trace type in a device-memory trace collection; values are read from
    /// that collection, not from the list's own storage, which the indexer clears on every access.
    /// </summary>
    public class TraceOfFloats<Y, T, U> : List<Y>, ITraceOfFloats<Y, T, U>
        where T : ITraceBaseGeneric<Y, U>
        where U : ITraceBaseValueGeneric<Y>
    {
        private TraceCollectionTzm<T, U> _traceCollectionTzm;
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
        /// Maps the model trace type to the collection trace type, then reads the value at the row;
        /// unknown types fall back to the Act trace.
        /// </summary>
        public Y this[int aRowIndex]
        {
            get
            {
                var trace = default(T);
                var traceType = TraceType.ActGeneric;
                Clear();
                try
                {
                    switch (_traceType)
                    {
                        case TraceTypes.Act:
                            traceType = TraceType.ActGeneric;
                            break;
                        case TraceTypes.Avg:
                            traceType = TraceType.AvgGeneric;
                            break;
                        case TraceTypes.Max:
                            traceType = TraceType.MaxGeneric;
                            break;
                        case TraceTypes.MxA:
                            traceType = TraceType.MxAGeneric;
                            break;
                        case TraceTypes.MaxPeak:
                            traceType = TraceType.MaxPeakGeneric;
                            break;
                        case TraceTypes.MaxRMS:
                            traceType = TraceType.MaxRMSGeneric;
                            break;
                        case TraceTypes.Min:
                            traceType = TraceType.MinGeneric;
                            break;
                        case TraceTypes.MnA:
                            traceType = TraceType.MnAGeneric;
                            break;
                        case TraceTypes.Peak:
                            traceType = TraceType.PeakGeneric;
                            break;
                        case TraceTypes.RMS:
                            traceType = TraceType.RMSGeneric;
                            break;
                        case TraceTypes.SpA:
                            traceType = TraceType.SpAGeneric;
                            break;
                        case TraceTypes.Std:
                            traceType = TraceType.StdGeneric;
                            break;
                        default:
                            traceType = TraceType.ActGeneric;
                            break;
                    }
                }
                catch (System.Exception exc)
                {
                    throw exc;
                }

                // RowIndexValid throws for a row below zero or past the last value, so an invalid
                // row never reaches GetTraceValue.
                trace = GetTrace(traceType, aRowIndex);
                Y valueLocal = GetTraceValue(trace, aRowIndex);
                return valueLocal;
            }
            set
            {
                var trace = default(T);
                var traceType = TraceType.ActGeneric;
                // Each trace type looks up its own trace, but traceType stays ActGeneric in every
                // branch and is only passed on to SetTraceValue.
                Clear();
                try
                {
                    switch (_traceType)
                    {
                        case TraceTypes.Act:
                            traceType = TraceType.ActGeneric;
                            // RowIndexValid throws for out-of-range rows, so the default(T) branch
                            // is never taken.
                            trace = RowIndexValid(TraceType.ActGeneric, aRowIndex) ? _traceCollectionTzm.GetTrace(TraceType.ActGeneric) : default(T);
                            break;
                        case TraceTypes.Avg:
                            traceType = TraceType.ActGeneric;
                            trace = RowIndexValid(TraceType.AvgGeneric, aRowIndex) ? _traceCollectionTzm.GetTrace(TraceType.AvgGeneric) : default(T);
                            break;
                        case TraceTypes.Max:
                            traceType = TraceType.ActGeneric;
                            trace = RowIndexValid(TraceType.MaxGeneric, aRowIndex) ? _traceCollectionTzm.GetTrace(TraceType.MaxGeneric) : default(T);
                            break;
                        case TraceTypes.MxA:
                            traceType = TraceType.ActGeneric;
                            trace = RowIndexValid(TraceType.MxAGeneric, aRowIndex) ? _traceCollectionTzm.GetTrace(TraceType.MxAGeneric) : default(T);
                            break;
                        case TraceTypes.MaxPeak:
                            traceType = TraceType.ActGeneric;
                            trace = RowIndexValid(TraceType.MaxPeakGeneric, aRowIndex) ? _traceCollectionTzm.GetTrace(TraceType.MaxPeakGeneric) : default(T);
                            break;
                        case TraceTypes.MaxRMS:
                            traceType = TraceType.ActGeneric;
                            trace = RowIndexValid(TraceType.MaxRMSGeneric, aRowIndex) ? _traceCollectionTzm.GetTrace(TraceType.MaxRMSGeneric) : default(T);
                            break;
                        case TraceTypes.Min:
                            traceType = TraceType.ActGeneric;
                            trace = RowIndexValid(TraceType.MinGeneric, aRowIndex) ? _traceCollectionTzm.GetTrace(TraceType.MinGeneric) : default(T);
                            break;
                        case TraceTypes.MnA:
                            traceType = TraceType.ActGeneric;
                            trace = RowIndexValid(TraceType.MnAGeneric, aRowIndex) ? _traceCollectionTzm.GetTrace(TraceType.MnAGeneric) : default(T);
                            break;
                        case TraceTypes.Peak:
                            traceType = TraceType.ActGeneric;
                            trace = RowIndexValid(TraceType.PeakGeneric, aRowIndex) ? _traceCollectionTzm.GetTrace(TraceType.PeakGeneric) : default(T);
                            break;
                        case TraceTypes.RMS:
                            traceType = TraceType.ActGeneric;
                            trace = RowIndexValid(TraceType.RMSGeneric, aRowIndex) ? _traceCollectionTzm.GetTrace(TraceType.RMSGeneric) : default(T);
                            break;
                        case TraceTypes.SpA:
                            traceType = TraceType.ActGeneric;
                            trace = RowIndexValid(TraceType.SpAGeneric, aRowIndex) ? _traceCollectionTzm.GetTrace(TraceType.SpAGeneric) : default(T);
                            break;
                        case TraceTypes.Std:
                            traceType = TraceType.ActGeneric;
                            trace = RowIndexValid(TraceType.StdGeneric, aRowIndex) ? _traceCollectionTzm.GetTrace(TraceType.StdGeneric) : default(T);
                            break;
                        default:
                            traceType = TraceType.ActGeneric;
                            // For an unlisted type trace stays default(T), so the access to
                            // TraceValues below fails for reference types.
                            break;
                    }
                }
                catch (System.Exception exc)
                {
                    throw exc;
                }

                // Appending a default value only applies when aRowIndex is past the end, but
                // RowIndexValid has already thrown in that case.
                if (aRowIndex >= trace.TraceValues.Count) trace.TraceValues.Add(default(U));
                SetTraceValue(trace, traceType, aRowIndex, value);
            }
        }

        /// <summary>
        /// Number of values in the selected trace of the collection, not the count of the
        /// underlying list; unknown types count the Act trace.
        /// </summary>
        public int Count
        {
            get
            {
                var traceType = TraceType.ActGeneric;
                switch (_traceType)
                {
                    case TraceTypes.Act:
                        traceType = TraceType.ActGeneric;
                        break;
                    case TraceTypes.Avg:
                        traceType = TraceType.AvgGeneric;
                        break;
                    case TraceTypes.Max:
                        traceType = TraceType.MaxGeneric;
                        break;
                    case TraceTypes.MxA:
                        traceType = TraceType.MxAGeneric;
                        break;
                    case TraceTypes.MaxPeak:
                        traceType = TraceType.MaxPeakGeneric;
                        break;
                    case TraceTypes.MaxRMS:
                        traceType = TraceType.MaxRMSGeneric;
                        break;
                    case TraceTypes.Min:
                        traceType = TraceType.MinGeneric;
                        break;
                    case TraceTypes.MnA:
                        traceType = TraceType.MnAGeneric;
                        break;
                    case TraceTypes.Peak:
                        traceType = TraceType.PeakGeneric;
                        break;
                    case TraceTypes.RMS:
                        traceType = TraceType.RMSGeneric;
                        break;
                    case TraceTypes.SpA:
                        traceType = TraceType.SpAGeneric;
                        break;
                    case TraceTypes.Std:
                        traceType = TraceType.StdGeneric;
                        break;
                    default:
                        traceType = TraceType.ActGeneric;
                        break;
                }
                return _traceCollectionTzm.GetTrace(traceType).TraceValues.Count;
            }
        }

        /// <summary>
        /// Hides the list enumerator so iteration goes through the indexer and yields the
        /// collection values; Count is re-read on each step.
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
            var trace = RowIndexValid(aTraceTypeTzm, aRowIndex) ? _traceCollectionTzm.GetTrace(aTraceTypeTzm) : default(T);
            return trace;
        }

        protected Y GetTraceValue(T aTrace, int aRowIndex)
        {
            Y value = ((ITraceBaseValueGeneric<Y>)aTrace.TraceValues[aRowIndex]).TraceBaseValue;
            return value;
        }

        protected void SetTraceValue(T aTrace, TraceType aTraceTypeTzm, int aRowIndex, Y aTraceValue)
        {
        }

        /// <summary>
        /// Never returns false: an invalid row throws instead, so callers' default(T) branches are
        /// not reached.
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
