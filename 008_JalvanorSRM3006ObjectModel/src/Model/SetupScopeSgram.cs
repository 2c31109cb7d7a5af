/*
 * Extends the scope setup with spectrogram settings: Y reference and range, FFT length, FFT
 * overlap, spectrogram RBW, detector and view. It can be built from a ISubMeasurementScopeSgramTzm
 * record or from separate values. The SetupScope base constructor runs first, so the scope fields
 * are set before any spectrogram field. Every field is readonly, and the properties only return
 * them.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class SetupScopeSgram : SetupScope, ISetupScopeSgram
    {
        private readonly IYData _yDataSpectrogram;
        private readonly uint _nfft;
        private readonly float _fftOverlap;
        private readonly double _spectrogramRBW;
        private readonly SpectrogramDetector _spectrogramDetector;
        private readonly SpectrogramView _spectrogramView;

        public SetupScopeSgram(ISubMeasurementScopeSgramTzm aSubMeasurementTzm)
            : base(aSubMeasurementTzm)
        {
            // Copies Yref and Yrange into a new YData, so the setup holds no reference to the
            // record's Y data object; a null YDataSpectrogram on the record throws here.
            _yDataSpectrogram = new YData(
                aSubMeasurementTzm.YDataSpectrogram.Yref,
                aSubMeasurementTzm.YDataSpectrogram.Yrange);

            _nfft = aSubMeasurementTzm.Nfft;
            _fftOverlap = aSubMeasurementTzm.FftOverlap;
            _spectrogramRBW = aSubMeasurementTzm.SpectrogramRBW;
            // The detector and view are converted from record fields to enums through
            // SubMeasurementTypeConvert, in the same way the base converts VBW mode.
            _spectrogramDetector =
                SubMeasurementTypeConvert.GetSpectrogramDetector(
                    aSubMeasurementTzm.SpectrogramDetector);
            _spectrogramView =
                SubMeasurementTypeConvert.GetSpectrogramView(
                    aSubMeasurementTzm.SpectrogramView);
        }

        public SetupScopeSgram(
            ISetupCommon aSetupCommon,
            IAveragingMethod aAveragingMethod,
            double aFcent,
            double aRbw,
            double aVbw,
            VbwMode aVbwMode,
            ITriggerData aTriggerData,
            IYData aYDataSpectrogram,
            uint aNfft,
            float aFftOverlap,
            double aSpectrogramRBW,
            SpectrogramDetector aSpectrogramDetector,
            uint aSpectrogramTimeRes,
            SpectrogramView aSpectrogramView)
            : base(aSetupCommon, aFcent, aRbw, aVbw, aVbwMode, aTriggerData)
        {
            // Unlike the record constructor, this one stores the given IYData reference as it is,
            // without building a new YData.
            _yDataSpectrogram = aYDataSpectrogram;
            _nfft = aNfft;
            _fftOverlap = aFftOverlap;
            _spectrogramRBW = aSpectrogramRBW;
            _spectrogramDetector = aSpectrogramDetector;
            _spectrogramView = aSpectrogramView;
        }

        public IYData YDataSpectrogram
        {
            get { return _yDataSpectrogram; }
        }

        public UInt32 Nfft
        {
            get { return _nfft; }
        }

        public float FftOverlap
        {
            get { return _fftOverlap; }
        }

        public Double SpectrogramRBW
        {
            get { return _spectrogramRBW; }
        }

        public SpectrogramDetector SpectrogramDetector
        {
            get { return _spectrogramDetector; }
        }

        public SpectrogramView SpectrogramView
        {
            get { return _spectrogramView; }
        }
    }
}
