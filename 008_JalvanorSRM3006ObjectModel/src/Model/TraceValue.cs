/*
 * A single float trace sample; the parameterless constructor sets it to NaN.
 */
using System;
using System.Xml.Serialization;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class TraceValue : TraceValueBase<float>, ITraceValue
    {
        public TraceValue() : base(Single.NaN)
        {
        }

        public TraceValue(float aTraceValue) : base(aTraceValue)
        {
        }

        /// <summary>
        /// Builds a new TraceValue that holds the same float.
        /// </summary>
        protected override ITraceValueBase<float> CreateClone()
        {
            return new TraceValue(_traceValue);
        }

        public override bool Equals(ITraceValueBase<float> other)
        {
            if (other == null)
                return false;

            // Uses != on floats, so a NaN value never equals anything, not even itself. Only the
            // value is compared, so a TraceValueWithNf with the same value counts as equal here.
            if (other.TraceValue != TraceValue)
                return false;
            
            return true;
        }
    }
}
