/*
 * Builds a spectrogram scope trace on Trace<ITraceValue> instead of TraceAsValues, with params
 * built from the trace type alone. From a device record it passes aMaxNumberOfValues to the base
 * and adds one TraceValueScope per record value, in order. If index 0 throws
 * ArgumentOutOfRangeException, a single default value is added instead.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class TraceScopeSgram : Trace<ITraceValue>, ITraceScopeSgram
    {
        public TraceScopeSgram(ITraceParamsScopeSgram aTraceParamsScopeSgram) :
            base(aTraceParamsScopeSgram)
        {
        }

        public TraceScopeSgram(ITraceScopeSgramTzm aTraceScopeSgramTzm, int aMaxNumberOfValues) :
            base(new TraceParamsScopeSgram(
                     TraceTypeConvert.GetTraceTypes(aTraceScopeSgramTzm.Tracetype)),
                 aMaxNumberOfValues)
        {
            if (aTraceScopeSgramTzm == null)
                return;

            ITraceValueScope traceValue;

            try
            {
                //Test if next works! If not the catch works
                var dummy = aTraceScopeSgramTzm.TraceValues[0];

                foreach (ITraceScopeValueTzm traceValueTzm in aTraceScopeSgramTzm.TraceValues)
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

        /// <summary>
        /// This property and TraceParamsScope return the same stored params object, cast to two
        /// different interfaces.
        /// </summary>
        public ITraceParamsBase TraceParams
        {
            get { return (ITraceParamsBase)_traceParams; }
        }

        public ITraceParamsScopeSgram TraceParamsScope
        {
            get { return (ITraceParamsScopeSgram)_traceParams; }
        }
    }
}
