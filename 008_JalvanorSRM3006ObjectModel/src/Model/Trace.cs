/*
 * A list of trace points of any element type that also carries the parameters describing the
 * trace. The parameters are fixed at construction, while points are added through the List
 * methods.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class Trace<Y> : List<Y>, ITrace<Y>
    {
        protected readonly ITraceParamsBase _traceParams;

        public Trace(ITraceParamsBase aTraceParams)
        {
            _traceParams = aTraceParams;
        }
        public Trace(ITraceParamsBase aTraceParams, int aCapacity)
            : base(aCapacity)
        {
            _traceParams = aTraceParams;
        }

        #region ITrace<Y> Members

        public ITraceParamsBase TraceParams
        {
            get { return _traceParams; }
        }

        #endregion
    }
}
