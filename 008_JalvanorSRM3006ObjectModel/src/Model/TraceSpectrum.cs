/*
 * Spectrum trace held as a sequence of float values, with the trace type and overdrive flag kept
 * in its parameters. When built from a device response, it converts the trace type through
 * TraceTypeConvert and copies each raw value into a TraceValueSpectrum.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    /// <summary>
    /// class TraceSpectrum
    /// </summary>
    [Serializable]
    public class TraceSpectrum : TraceAsValues, ITraceSpectrum
    {
        public TraceSpectrum(ITraceParamsSpectrum aTraceParamsSpectrum)
            : base(aTraceParamsSpectrum)
        {
        }
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="aTraceSpectrumTzm">Function parameter holds 3006 response</param>
        public TraceSpectrum(ITraceSpectrumTzm aTraceSpectrumTzm)
            : base(new TraceParamsSpectrum(TraceTypeConvert.GetTraceTypes(aTraceSpectrumTzm.Tracetype), aTraceSpectrumTzm.Overdriven))
        {
           if(aTraceSpectrumTzm == null) return;
           ITraceValueSpectrum traceValueSpectrum;
           try
           {
               // Indexing the first element makes an empty value list raise
               // ArgumentOutOfRangeException. The handler below turns that case into a trace with
               // one default value. For example, zero values give one entry, while three values
               // give three entries.
               ITraceSpectrumValueTzm dummy = aTraceSpectrumTzm.TraceValues[0];   // to call OUT OF RANGE exception
               foreach (ITraceSpectrumValueTzm traceSpectrumValueTzm in aTraceSpectrumTzm.TraceValues)
               {
                // Each raw value must implement ITraceBaseValueGeneric<float>. Otherwise the cast
                // throws InvalidCastException, which the general handler rethrows.
                traceValueSpectrum = new TraceValueSpectrum(((ITraceBaseValueGeneric<float>)traceSpectrumValueTzm).TraceBaseValue);
                Add(traceValueSpectrum);
               }
           }
           catch (ArgumentOutOfRangeException argumentOutOfRange)
           {
               string test = argumentOutOfRange.Message;
               traceValueSpectrum = new TraceValueSpectrum();
               Add(traceValueSpectrum);
           }          
           catch (Exception ex)
           {
               string test = ex.Message;
               throw ex;
           }
        }

        #region ITraceSpectrum Members

        public ITraceParamsSpectrum TraceParamsSpectrum
        {
            get { return (ITraceParamsSpectrum) _traceParams; }
        }
        #endregion
    }
}
