/*
 * Spectrum variant of a sub-measurement. The SubMeasurement base receives the frame, dataset info,
 * setup, trace collection and overdrive flag, and this class only adds accessors typed for
 * spectrum data.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    /// <summary>
    /// SubMeasurement class Spectrum
    /// </summary>
    [Serializable]
    public class SubMeasurementSpectrum : SubMeasurement, ISubMeasurementSpectrum
    {

        #region Constructors
        public SubMeasurementSpectrum(IMeasurementFrame aMeasurementFrame, IDatasetInfo aDatasetInfo,
                                      ISetupSpectrum aSetupSpecialized, ITraceCollectionSpectrum aTraceCollectionSpecialized, Boolean aMeasurementOverdriven)
            : base(aMeasurementFrame, aDatasetInfo, aSetupSpecialized, aTraceCollectionSpecialized, aMeasurementOverdriven)
        {
        }
        public SubMeasurementSpectrum(ISubMeasurementSpectrumTzm aSubMeasurementTzm)
            : base(aSubMeasurementTzm)
        {
        }
        #endregion

        #region ISubMeasurementSpectrum Members

        /// <summary>
        /// Explicitly casts the setup held by the base. If the stored object is not an
        /// ISetupSpectrum, reading this property throws InvalidCastException.
        /// </summary>
        public ISetupSpectrum SetupSpectrum
        {
            get { return (ISetupSpectrum)_setupSpecialized; }
        }

        /// <summary>
        /// Casts the base's trace collection in the same way. If the stored object is not an
        /// ITraceCollectionSpectrum, reading this property throws InvalidCastException.
        /// </summary>
        public ITraceCollectionSpectrum TraceCollectionSpectrum
        {
            get { return (ITraceCollectionSpectrum)_traceCollection; }
        }
        #endregion
    }
}
