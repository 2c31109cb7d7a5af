/*
 * A trace sample that also carries a noise flag. The defaults are NaN with NoiseFlag.Unchecked.
 * Cloning keeps both the value and the flag. Equality needs the same value and the same flag.
 */
using System;
using System.Xml.Serialization;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class TraceValueWithNf:TraceValue, ITraceValueWithNf
    {
        protected readonly NoiseFlag _noiseFlag;

        public TraceValueWithNf() : base(Single.NaN)
        {
            _noiseFlag = NoiseFlag.Unchecked;
        }

        public TraceValueWithNf(float aTraceValue, NoiseFlag aNoiseFlag) :
            base(aTraceValue)
        {
            _noiseFlag = aNoiseFlag;
        }

        public NoiseFlag NoiseFlag
        {
            get { return _noiseFlag; }
        }

        /// <summary>
        /// Overrides the base clone so the noise flag is copied too; otherwise clones would be
        /// plain TraceValue objects.
        /// </summary>
        protected override ITraceValueBase<float> CreateClone()
        {
            return new TraceValueWithNf(_traceValue, _noiseFlag);
        }

        public override bool Equals(ITraceValueBase<float> other)
        {
            if (other == null)
                return false;
            // Calls TraceValue.Equals, which compares the float values; NaN samples fail this
            // step.
            if (!base.Equals(other))
                return false;

            ITraceValueWithNf otherWithNoiseFlag = other as ITraceValueWithNf;

            // Equality is not symmetric with the base class: a plain TraceValue 1.5 equals a
            // TraceValueWithNf 1.5, but not the other way round, because the other object must
            // implement ITraceValueWithNf.
            if (otherWithNoiseFlag == null || otherWithNoiseFlag.NoiseFlag != NoiseFlag)
                return false;

            return true;
        }
    }
}
