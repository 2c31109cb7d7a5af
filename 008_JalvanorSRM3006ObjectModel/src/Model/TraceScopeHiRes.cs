/*
 * Builds a high-resolution scope trace: a TraceAsValues list of TraceValueScope samples without
 * noise flags. From a device record it builds params from the trace type, overdriven flag and
 * unit, with the unit converted through SubMeasurementTypeConvert.GetSRMUnit. It passes
 * aMaxNumberOfValues on to the base, then adds one sample per record value, in order.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class TraceScopeHiRes : TraceAsValues, ITraceScopeHiRes
    {
        public TraceScopeHiRes(ITraceParamsScopeHiRes aTraceParamsScopeHiRes) :
            base(aTraceParamsScopeHiRes)
        {
        }

        /// <summary>
        /// The unit is converted with SubMeasurementTypeConvert while the trace type goes through
        /// TraceTypeConvert. aMaxNumberOfValues is handed to the base constructor as given.
        /// </summary>
        public TraceScopeHiRes(ITraceScopeHiResTzm aTraceScopeHiResTzm, int aMaxNumberOfValues) :
            base(new TraceParamsScopeHiRes(
                     TraceTypeConvert.GetTraceTypes(aTraceScopeHiResTzm.Tracetype),
                     aTraceScopeHiResTzm.Overdriven,
                     SubMeasurementTypeConvert.GetSRMUnit(aTraceScopeHiResTzm.TraceUnit)),
                 aMaxNumberOfValues)
        {
            if (aTraceScopeHiResTzm == null)
                return;

            ITraceValueScope traceValue;

            // A values collection that throws ArgumentOutOfRangeException on index 0 goes straight
            // to the catch, which adds one default TraceValueScope.
            try
            {
                //Test if next works! If not the catch works
                var dummy = aTraceScopeHiResTzm.TraceValues[0];

                foreach (ITraceScopeValueTzm traceValueTzm in aTraceScopeHiResTzm.TraceValues)
                {
                    traceValue = new TraceValueScope(traceValueTzm.TraceBaseValue);

                    Add(traceValue);
                }
            }
            catch (ArgumentOutOfRangeException aoEx)
            {
                var dummy = aoEx.Message;

                var dummyValue = new TraceValueScope();
                this.Add(dummyValue);
            }
            catch (Exception ex)
            {
                // Any other exception is rethrown, and construction fails.
                var dummy = ex.Message;
                throw ex;
            }
        }

        public ITraceParamsScopeHiRes TraceParamsScope
        {
            get { return (ITraceParamsScopeHiRes) _traceParams; }
        }
    }
}
