/*
 * Builds a level-recorder trace: a TraceAsValues list whose values each carry a noise flag. From a
 * device record it first builds the trace params from the record's trace type and overdriven flag.
 * It then turns each record value into a TraceValueLevelRecorder and adds them in record order.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class TraceLevelRecorder : TraceAsValues, ITraceLevelRecorder
    {
        public TraceLevelRecorder(ITraceParamsLevelRecorder aTraceParamsLevelRecorder) :
            base(aTraceParamsLevelRecorder)
        {
        }

        public TraceLevelRecorder(ITraceLevelRecorderTzm aTraceLevelRecorderTzm) :
            base(new TraceParamsLevelRecorder(
                TraceTypeConvert.GetTraceTypes(aTraceLevelRecorderTzm.Tracetype),
                aTraceLevelRecorderTzm.Overdriven))
        {
            if (aTraceLevelRecorderTzm == null)
                return;

            ITraceValueLevelRecorder traceValue;

            // Reading index 0 first sends a values collection that throws
            // ArgumentOutOfRangeException on that access to the catch, before the loop starts.
            try
            {
                //Test if next works! If not the catch works
                var dummy = aTraceLevelRecorderTzm.TraceValues[0];

                foreach (ITraceLevelRecorderValueTzm traceValueTzm in aTraceLevelRecorderTzm.TraceValues)
                {
                    traceValue = new TraceValueLevelRecorder(traceValueTzm.TraceBaseValue,
                        NoiseFlagConvert.GetNoiseFlag(traceValueTzm.NoiseFlag));

                    Add(traceValue);
                }
            }
            catch (ArgumentOutOfRangeException aoEx)
            {
                // On that exception one default TraceValueLevelRecorder is added, so the trace
                // holds at least one value. Any values added before the throw stay in the trace.
                var dummy = aoEx.Message;

                var dummyValue = new TraceValueLevelRecorder();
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
        /// Both constructors give the base an ITraceParamsLevelRecorder, so this cast matches what
        /// was stored.
        /// </summary>
        public ITraceParamsLevelRecorder TraceParamsLevelRecorder
        {
            get { return (ITraceParamsLevelRecorder) _traceParams; }
        }
    }
}
