using System;
using System.Collections.Generic;

using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary> Serves as basis for all derived trace collection classes,
	/// but this class is not functional in a direct way. </summary>
    [Serializable]
    public class TraceCollection <T, U> : List<ITraceAsValues>,
                                          ITraceCollection
                                          where T : ITraceBase <U>
                                          where U : ITraceBaseValue
	{
		/// <summary> Its instance member holds values that are necessary to build an
		/// instance of this class. </summary>
	    protected readonly ITraceCollectionParams _traceCollectionParams;

	    /// <summary> To serve the TraceCollectionScopeBase instance with values it
	    /// needs, initialize the TraceCollectionParams instance and pass it to 
	    /// this constructor. </summary>
        public TraceCollection(ITraceCollectionParams aTraceCollectionParams)
            : base()
        {
            _traceCollectionParams = aTraceCollectionParams; 
        }

        /// <summary> For the generic argument refers to the full specialization.
        /// aTraceType refers to Database's TraceType.
        /// </summary>
        protected bool IsTraceAvailable(TraceTypes aTraceType, ITraceCollectionTzm <T, U> aTraceCollectionTzm)
        {
            bool result = false;
            // The device memory keys its traces by its own TraceType, so the model type is
            // converted before the lookup.
            Database_DeviceMemory.Common.Interfaces.TraceType traceTypeTzm = TraceTypeConvert.GetTraceTypeTzm(aTraceType);

            result = (null != aTraceCollectionTzm.GetTrace(traceTypeTzm)) ?
                      true :
                      false;

            return result;
        }

        /// <summary> Returns the requested trace </summary>
        public ITraceAsValues GetTrace(TraceTypes aTraceType)
        {
            // This is a linear search in list order, so with duplicate trace types the first match
            // wins. An empty collection or an unknown type returns null.
            foreach (var trace in this)
            {
                if (aTraceType == trace.TraceParams.TraceType)
                {
                    return trace;
                }
            }
            return null;
        }

        /// <summary>
        /// Delivers trace type at the place of specified index.
        /// </summary>
        /// <param name="aIndex">List index.</param>
        /// <returns></returns>
        public TraceTypes GetTraceType(int aIndex)
        {
            try
            {
                // The list indexer throws ArgumentOutOfRangeException for any index outside
                // 0..Count-1, and that exception reaches the caller.
                return this[aIndex].TraceParams.TraceType;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                string message = ex.Message;
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary> Returns whether the requested TraceType is contained within this instance
        /// or not. </summary>
        /// <param name="aTraceType">Identifies the TraceType that is requested.</param>
        public bool IsTraceAvailable(TraceTypes aTraceType)
        {
            bool result = false;
            // The loop stops at the first match. An empty collection returns false.
            foreach (var trace in this)
            {
                result = (aTraceType == trace.TraceParams.TraceType) ? true : false;
                if (result)
                    break;
            }
			return result;
        }
		
		/// <summary> Returns read-only properties. </summary>
		public ITraceCollectionParams TraceCollectionParams
		{
			get { return _traceCollectionParams; }
		}
    }
}
