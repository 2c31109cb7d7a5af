/*
 * Holds a single spectrum trace value with no extra fields beyond the base value. CreateNew
 * rebuilds the value from TraceBaseValue. Equals adds a type check, so it returns true only when
 * the other object is also a spectrum trace value.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum
{
    public class TraceSpectrumValueTzm : TraceBaseValueTzm, ITraceSpectrumValueTzm
    {
        public TraceSpectrumValueTzm(float traceValue) : base(traceValue)
        {
        }

        protected override ITraceBaseValue CreateNew()
        {
            return new TraceSpectrumValueTzm(TraceBaseValue);
        }

        public override bool Equals(ITraceBaseValue other)
        {
            if (!base.Equals(other))
                return false;

            // A base-equal value of another trace value type, such as a safety value, still counts
            // as unequal here.
            ITraceSpectrumValueTzm otherAsTraceSpectrumValue = other as ITraceSpectrumValueTzm;

            if (otherAsTraceSpectrumValue == null)
                return false;

            return true;
        }
    }
}
