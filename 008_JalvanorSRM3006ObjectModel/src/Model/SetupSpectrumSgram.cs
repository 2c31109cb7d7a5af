/*
 * Extends the spectrum setup with spectrogram settings: the detector, the time resolution and the
 * view. Like its base, it is built either from a device response, with detector and view codes
 * converted through SubMeasurementTypeConvert, or from model values. It stays unchanged after
 * construction.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    /// <summary>
    /// class for SetupSpectrumSgram
    /// </summary>
    [Serializable]
    public class SetupSpectrumSgram : SetupSpectrum, ISetupSpectrumSgram
    {
        private readonly SpectrogramDetector _spectrogramDetector;
        private readonly uint _spectrogramTimeRes;
        private readonly SpectrogramView _spectrogramView;

        /// <summary>
        /// SetupSpectrum first reads the span, bandwidths and averaging from the same response, and
        /// then this constructor adds the three spectrogram fields.
        /// </summary>
        public SetupSpectrumSgram(ISubMeasurementSpectrumSgramTzm aSubMeasurementTzm)
            : base(aSubMeasurementTzm)
        {
            _spectrogramDetector = SubMeasurementTypeConvert.GetSpectrogramDetector(aSubMeasurementTzm.SpectrogramDetector);
            _spectrogramTimeRes = aSubMeasurementTzm.SpectrogramTimeRes;
            _spectrogramView = SubMeasurementTypeConvert.GetSpectrogramView(aSubMeasurementTzm.SpectrogramView);
         }

        /// <summary>
        /// Passes aFmax before aFmin to the base, following SetupSpectrum's parameter order. The
        /// spectrogram time resolution is stored without checks, so zero is accepted.
        /// </summary>
        public SetupSpectrumSgram(ISetupCommon aSetupCommon, IAveragingMethod aAveragingMethod,
                                  double aFmax, double aFmin, double aRbw, double aVbw, VbwMode aVbwMode,
                                  SpectrogramDetector aSpectrogramDetector, uint aSpectrogramTimeRes,
                                  SpectrogramView aSpectrogramView)
            : base(aSetupCommon, aAveragingMethod, aFmax, aFmin, aRbw, aVbw, aVbwMode)
        {
            _spectrogramDetector = aSpectrogramDetector;
            _spectrogramTimeRes = aSpectrogramTimeRes;
            _spectrogramView = aSpectrogramView;
        }

        #region ISetupSpectrumSgram Members

        public SpectrogramDetector SpectrogramDetector
        {
            get { return _spectrogramDetector; }
        }

        public SpectrogramView SpectrogramView
        {
            get { return _spectrogramView; }
        }

        public uint SpectrogramTimeRes
        {
            get { return _spectrogramTimeRes; }
        }
        #endregion
    }
}
