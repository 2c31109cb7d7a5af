/*
 * Temporary spectrum trace built from a device response. It copies each raw float value into a
 * TraceValueSpectrum and keeps the trace type and overdrive flag as spectrum trace parameters.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    public class TraceSpectrumTmp : TraceTmp<ITraceValueSpectrum>, ITraceSpectrumTmp
    {
        public TraceSpectrumTmp(ITraceSpectrumTzm aTraceSpectrumTzm)
            : base(new TraceParamsSpectrum(TraceTypeConvert.GetTraceTypes(aTraceSpectrumTzm.Tracetype), aTraceSpectrumTzm.Overdriven))
        {
            if (aTraceSpectrumTzm == null)
            {
                return;
            }
            else
            {
                ITraceValueSpectrum traceValueSpectrum;
                // Unlike TraceSpectrum, an empty value list is not padded, so the trace then holds
                // no values. A value that does not implement ITraceBaseValueGeneric<float> makes
                // the cast throw.
                foreach (ITraceSpectrumValueTzm traceSpectrumValueTzm in aTraceSpectrumTzm.TraceValues)
                {
                    traceValueSpectrum = new TraceValueSpectrum(((ITraceBaseValueGeneric<float>)traceSpectrumValueTzm).TraceBaseValue);
                    Add(traceValueSpectrum);
                }
            }
        }
        #region ITraceSpectrumTmp Members

        public ITraceParamsSpectrum TraceParamsForSpectrum
        {
            get { return (ITraceParamsSpectrum) _traceParams; }
        }

        #endregion
    }
}
