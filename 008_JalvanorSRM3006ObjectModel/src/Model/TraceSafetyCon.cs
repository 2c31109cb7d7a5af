/*
 * Builds a safety trace from per-group values, each with a noise flag and a group name, plus two
 * summary entries. From a device record it builds the params from the trace type and overdriven
 * flag. It adds one TraceValueSafetyCon per record value, then an "Others" entry and a "Total"
 * entry, in that order.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class TraceSafetyCon : TraceAsValues, ITraceSafetyCon
    {
        public TraceSafetyCon(ITraceParamsSafetyCon aTraceParamsSafetyCon) :
            base(aTraceParamsSafetyCon)
        {
        }

        public TraceSafetyCon(ITraceSafety_ConTzm aTraceSafety_ConTzm, bool aIsOthersValueValid) :
            base(new TraceParamsSafetyCon(
                     TraceTypeConvert.GetTraceTypes(aTraceSafety_ConTzm.Tracetype),
                     aTraceSafety_ConTzm.Overdriven))
        {
            if (aTraceSafety_ConTzm == null)
                return;

            ITraceValueSafetyCon traceValue;

            // If reading index 0 throws ArgumentOutOfRangeException, the catch runs at once, so
            // neither the group values nor the Others and Total entries are added.
            try
            {
                //Test if next works! If not the catch works
                var dummy = aTraceSafety_ConTzm.TraceValues[0];

                foreach (ITraceSafety_ConValueTzm traceValueTzm in aTraceSafety_ConTzm.TraceValues)
                {
                    traceValue = new TraceValueSafetyCon(traceValueTzm.TraceBaseValue,
                        NoiseFlagConvert.GetNoiseFlag(traceValueTzm.NoiseFlag),
                        traceValueTzm.GroupName);

                    Add(traceValue);
                }

                // The summary entries always come after the group values. Example: a record with 3
                // groups gives 5 values, the 3 groups, then "Others", then "Total".
                traceValue = new TraceValueSafetyCon(aTraceSafety_ConTzm.OthersValue,
                    NoiseFlagConvert.GetNoiseFlag(aTraceSafety_ConTzm.OthersNoiseFlag),
                    "Others");

                Add(traceValue);

                traceValue = new TraceValueSafetyCon(aTraceSafety_ConTzm.TotalValue,
                    NoiseFlagConvert.GetNoiseFlag(aTraceSafety_ConTzm.TotalNoiseFlag),
                    "Total");

                Add(traceValue);
            }
            catch (ArgumentOutOfRangeException aoEx)
            {
                // Only one default TraceValueSafetyCon is added here, with no Others or Total
                // entries.
                var dummy = aoEx.Message;

                var dummyValue = new TraceValueSafetyCon();
                Add(dummyValue);
            }
            catch (Exception ex)
            {
                // Any other exception is rethrown, and construction fails.
                var dummy = ex.Message;
                throw ex;
            }
        }

        public ITraceParamsSafetyCon TraceParamsSafetyCon
        {
            get { return (ITraceParamsSafetyCon)_traceParams; }
        }
    }
}
