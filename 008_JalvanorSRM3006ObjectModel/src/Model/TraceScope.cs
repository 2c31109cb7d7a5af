/*
 * Builds a scope trace from either ready-made scope parameters or a device-memory scope trace. The
 * second constructor converts the device trace type through TraceTypeConvert, keeps its overdriven
 * flag, and copies each device value into a TraceValueScope appended to this list. The parameters
 * live in the inherited _traceParams, and TraceParamsScope returns them cast to the scope
 * interface.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class TraceScope : TraceAsValues, ITraceScope
    {
        #region Constructors
        public TraceScope(ITraceParamsScope aTraceParamsScope)
            : base(aTraceParamsScope)
        {}

        /// <summary>
        /// aMaxNumberOfValues goes to the base class together with parameters built from the device
        /// trace's type and overdriven flag.
        /// </summary>
        public TraceScope(ITraceScopeTzm aTraceScopeTzm, int aMaxNumberOfValues)
            : base(new TraceParamsScope(TraceTypeConvert.GetTraceTypes(aTraceScopeTzm.Tracetype), aTraceScopeTzm.Overdriven), aMaxNumberOfValues)
        {
            var i = Capacity;
            var j = Count;
            if (aTraceScopeTzm != null)
            {
                try
                {
                    // Reading element 0 first makes an empty source fail here. For a List<T>-like
                    // collection that failure is an ArgumentOutOfRangeException, which is handled
                    // below.
                    var lls = aTraceScopeTzm.TraceValues[0];

                    foreach (var traceScopeValueTzm in aTraceScopeTzm.TraceValues)
                    {
                        var traceValueScope = new TraceValueScope(traceScopeValueTzm.TraceBaseValue);
                        Add(traceValueScope);
                    }
                }
                catch (ArgumentOutOfRangeException e)
                {
                    var ss = e.Message;
                    var scopeValue = new TraceValueScope();
                    Add(scopeValue);
                }
                catch (Exception exc)
                {
                    // Any other failure is passed on to the caller, with no placeholder value
                    // added.
                    var s = exc.Message;
                    throw exc;
                }
            }
        }

        #endregion

        #region Properties
        
        /// <summary>
        /// Both constructors supply scope parameters, so the cast holds for objects built through
        /// them. Any other object stored in _traceParams would make it throw InvalidCastException.
        /// </summary>
        public ITraceParamsScope TraceParamsScope
        {
            get
            {
                return (ITraceParamsScope)_traceParams;
            }
        }
        #endregion
    }
}
