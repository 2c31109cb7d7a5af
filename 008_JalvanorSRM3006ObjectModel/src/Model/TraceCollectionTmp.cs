/*
 * Builds a list of float traces from a device memory trace collection and keeps a parallel list of
 * trace types, so that position i in both lists refers to the same trace. The constructor walks
 * every TraceTypes value. For each one the device collection reports as present, it adds a new
 * TraceOfFloats and records that type. Lookups by type go through this map, while availability is
 * always asked of the stored device collection rather than of this list.
 */
using System;
using System.Collections.Generic;

using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary> Serves as basis for all derived trace collection classes,
	/// but this class is not functional in a direct way. </summary>
    public class TraceCollectionTmp<Y, T, U> : List<ITraceOfFloats<Y, T, U>>,
                                               ITraceCollectionTmp<Y, T, U>
                                               where T : ITraceBaseGeneric<Y, U>, ITraceBase<U>
                                               where U : ITraceBaseValueGeneric<Y>, ITraceBaseValue
    {
        /// <summary>
        /// Kept so that IsTraceAvailable can ask the device memory collection directly, both during
        /// and after construction.
        /// </summary>
        TraceCollectionTzm<T, U> _traceCollectionTzm;
        /// <summary>
        /// Entry i holds the trace type of this[i]. Both lists are only appended together in the
        /// constructor, which keeps them aligned.
        /// </summary>
        protected IList<TraceTypes> traceTypeToIndexMap;

	    /// <summary> Builds the collection from all traces that are available
	    /// within the given device memory trace collection. </summary>
        public TraceCollectionTmp(TraceCollectionTzm<T, U> aTraceCollectionTzm)
        {
            _traceCollectionTzm = aTraceCollectionTzm;
            traceTypeToIndexMap = new List<TraceTypes>();

            ITraceOfFloats<Y, T, U> trace = null;
            try
            {
                // Enum.GetValues returns the values sorted by their underlying number, which fixes
                // the list order. For example, if Avg sorts before Max and the device has only
                // those two, the list is [Avg trace, Max trace] and the map is [Avg, Max].
                foreach (Model.Interfaces.TraceTypes traceType in Enum.GetValues(typeof(Model.Interfaces.TraceTypes)))
                {
                    // Each TraceOfFloats is given the whole device collection plus a type, so it
                    // must select its own data by that type.
                    trace = IsTraceAvailable(traceType) ? new TraceOfFloats<Y, T, U>(aTraceCollectionTzm, traceType) : null;
                    if (null != trace)
                    {
                        Add(trace);
                        this.traceTypeToIndexMap.Add(traceType);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <returns>Returns the requested trace, given in the model's TraceType. Returns null if the
        /// requested trace could not be found.</returns>
        public ITraceOfFloats <Y, T, U> GetTrace(TraceTypes aTraceType)
        {
            // The check asks the device collection, not this list. The constructor added every
            // type that passes this check, so IndexOf finds it here.
            if (IsTraceAvailable(aTraceType))
            {
                // Each enum value is visited once in the constructor, so a type appears at most
                // once and IndexOf returns its only position.
                int index = traceTypeToIndexMap.IndexOf(aTraceType);
                return this[index];
            }
            return null;
        }

        /// <returns>Returns true if the requested trace type is contained within this collection, else returns false.</returns>
        public bool IsTraceAvailable(TraceTypes aTraceType)
        {
            bool result = false;

            try
            {
                // Translates model names into device memory names: MxA to Max_Avg, MnA to Min_Avg,
                // MaxPeak to Max_Peak, MaxRMS to Max_RMS, SpA to SAvg and Std to STD. The rest
                // share their names.
                switch (aTraceType)
                {
                    case TraceTypes.Act:
                        result = (null == this._traceCollectionTzm.GetTrace(TraceType.Act)) ?
                                  false :
                                  true;
                        break;
                    case TraceTypes.Avg:
                        result = (null == this._traceCollectionTzm.GetTrace(TraceType.Avg)) ?
                                  false :
                                  true;
                        break;
                    case TraceTypes.Max:
                        result = (null == this._traceCollectionTzm.GetTrace(TraceType.Max)) ?
                                  false :
                                  true;
                        break;
                    case TraceTypes.MxA:
                        result = (null == this._traceCollectionTzm.GetTrace(TraceType.Max_Avg))?
                                  false :
                                  true;
                        break;
                    case TraceTypes.MaxPeak:
                        result = ( null == this._traceCollectionTzm.GetTrace(TraceType.Max_Peak))?
                                  false :
                                  true;
                        break;
                    case TraceTypes.MaxRMS:
                        result = ( null == this._traceCollectionTzm.GetTrace(TraceType.Max_RMS))?
                                  false :
                                  true;
                        break;
                    case TraceTypes.Min:
                        result = ( null == this._traceCollectionTzm.GetTrace(TraceType.Min))?
                                  false :
                                  true;
                        break;
                    case TraceTypes.MnA:
                        result = ( null == this._traceCollectionTzm.GetTrace(TraceType.Min_Avg))?
                                  false :
                                  true;
                        break;
                    case TraceTypes.Peak:
                        result = ( null == this._traceCollectionTzm.GetTrace(TraceType.Peak))?
                                  false :
                                  true;
                        break;
                    case TraceTypes.RMS:
                        result = ( null == this._traceCollectionTzm.GetTrace(TraceType.RMS))?
                                  false :
                                  true;
                        break;
                    case TraceTypes.SpA:
                        result = ( null == this._traceCollectionTzm.GetTrace(TraceType.SAvg))?
                                  false :
                                  true;
                        break;
                    case TraceTypes.Std:
                        result = ( null == this._traceCollectionTzm.GetTrace(TraceType.STD))?
                                  false :
                                  true;
                        break;
                    // A TraceTypes value not listed above is never reported as available, so the
                    // constructor never adds a trace for it and GetTrace returns null for it.
                    default:
                        result = false;
                        break;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }   

        /// <summary>
        /// Delivers trace type at the place of specified index.
        /// </summary>
        /// <param name="aIndex">List index.</param>
        /// <returns></returns>
        public TraceTypes GetTraceType(int aIndex)
        {
            // Reads the parallel map. With the [Avg, Max] example, index 1 gives Max, and an index
            // outside 0..Count-1 makes the List indexer throw ArgumentOutOfRangeException.
            return traceTypeToIndexMap[aIndex];
        }
	}
}
