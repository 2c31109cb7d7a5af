/*
 * A trace of ITraceValue points whose parameters are typed as the more specific ITraceParams.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class TraceAsValues : Trace<ITraceValue>, ITraceAsValues
    {
        public TraceAsValues(ITraceParams aTraceParams) :
            base(aTraceParams)
        {
        }
        public TraceAsValues(ITraceParams aTraceParams, int aCapacity) :
            base(aTraceParams, aCapacity)
        {
        }

        /// <summary>
        /// Hides the base property with new; the cast holds because both constructors accept only
        /// ITraceParams.
        /// </summary>
        public new ITraceParams TraceParams
        {
            get { return (ITraceParams)_traceParams; }
        }
    }
}
