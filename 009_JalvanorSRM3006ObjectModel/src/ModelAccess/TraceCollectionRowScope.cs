/*
 * Presents one row of a scope trace collection, reading through a TraceCollectionRowBaseScope
 * created for the given collection and row index. Act, Std, I, Q and Overdriven pass straight
 * through. Max, Avg and Min first try their own trace. When that value is NaN, they fall back to a
 * detector trace: positive peak for Max, RMS for Avg and negative peak for Min.
 */
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    public class TraceCollectionRowScope : ITraceCollectionRowScope
    {
        protected int _rowIndex;
        private ITraceCollectionRowBaseScope _traceCollectionRowBaseScope;

        public TraceCollectionRowScope(ITraceCollectionScope aTraceCollection, int aRowIndex)
        {
            _rowIndex = aRowIndex;
            _traceCollectionRowBaseScope = new TraceCollectionRowBaseScope(aTraceCollection, aRowIndex);
        }

        public float Act
        {
            get { return _traceCollectionRowBaseScope.Act.TraceValue; }
        }
        public float Max
        {
            get
            {
                // The NaN start value is replaced on both branches, so the result is NaN only when
                // both the Max trace and the positive-peak detector are NaN. Example: Max NaN and
                // Detector_Plus_Peak 4.5 gives 4.5, while Max 2.0 gives 2.0 whatever the detector
                // holds.
                float max = float.NaN;

                if (!float.IsNaN(_traceCollectionRowBaseScope.Max.TraceValue))
                {
                    max = _traceCollectionRowBaseScope.Max.TraceValue;
                }
                else
                {
                    max = _traceCollectionRowBaseScope.Detector_Plus_Peak.TraceValue;
                }

                return max;
            }
        }
        public float Avg
        {
            get
            {
                float avg = float.NaN;

                // This follows the same fallback rule as Max, with the RMS detector standing in
                // for a NaN average.
                if (!float.IsNaN(_traceCollectionRowBaseScope.Avg.TraceValue))
                {
                    avg = _traceCollectionRowBaseScope.Avg.TraceValue;
                }
                else
                {
                    avg = _traceCollectionRowBaseScope.Detector_RMS.TraceValue;
                }

                return avg;
            }
        }
        public float Min
        {
            get
            {
                float min = float.NaN;

                // A NaN minimum falls back to the negative-peak detector, and the result is NaN
                // only if that is NaN too.
                if (!float.IsNaN(_traceCollectionRowBaseScope.Min.TraceValue))
                {
                    min = _traceCollectionRowBaseScope.Min.TraceValue;
                }
                else
                {
                    min = _traceCollectionRowBaseScope.Detector_Minus_Peak.TraceValue;
                }

                return min;
            }
        }
        public bool Overdriven
        {
            get { return _traceCollectionRowBaseScope.Overdriven; }
        }
        public float Std
        {
            get { return _traceCollectionRowBaseScope.Std.TraceValue; }
        }
        public float I
        {
            get { return _traceCollectionRowBaseScope.I.TraceValue; }
        }
        public float Q
        {
            get { return _traceCollectionRowBaseScope.Q.TraceValue; }
        }
    }


}
