/*
 * Holds the settings of an IQ analyzer measurement: spectrogram and magnitude axis scaling, FFT
 * length and overlap, detector, view, magnitude unit and range, VBW start value, trigger level and
 * persistence range. Center frequency, RBW, VBW, VBW mode and trigger data go to the SetupScope
 * base, which this class extends. One constructor takes every value directly. The other reads them
 * from a device response and turns its raw codes into enum values through
 * SubMeasurementTypeConvert. The inherited YData is replaced by a throwing property, and the
 * reference level is read through YRef instead.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.IQAnalyzer.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    /// <summary>
    /// Marked serializable so the setup can be stored with the rest of the object model. The values
    /// held in its fields must also be serializable for that to succeed.
    /// </summary>
    [Serializable]
    public class SetupIQAnalyzer : SetupScope, ISetupIQAnalyzer
    {
        private readonly IYData _yDataSpectrogram;
        private readonly uint _nfft;
        private readonly float _fftOverlap;
        private readonly SpectrogramDetector _spectrogramDetector;
        private readonly IQAnalyzerView _iqAnalyzerView;
        private readonly float _measurementRangeMagnitude;
        private readonly UnitMagn _unitMagn;
        private readonly IYData _yDataMagnitude;
        private readonly float _vbwStartValueMagnitude;
        private readonly float _triggerLevelMagnitude;
        private readonly PersistenceRangeMode _persistenceRangeMode;
        private short _persistenceRangeValue;
        
        /// <summary>
        /// Builds the setup from values already in model form. The first six arguments go to
        /// SetupScope unchanged, and the rest are stored as given without any range checks.
        /// </summary>
        public SetupIQAnalyzer(ISetupCommon aSetupCommon, double aFcent, double aRbw, double aVbw, VbwMode aVbwMode,
            ITriggerData aTriggerData, IYData aYDataSpectrogram, uint aNfft, float aFftOverlap, 
            SpectrogramDetector aSpectrogramDetector, IQAnalyzerView aIQAnalyzerView, UnitMagn aUnitMagn, 
            float aMeasurementRangeMagnitude, IYData aYDataMagnitude, float aVbwStartValueMagnitude,
            float aTriggerLevelMagnitude, PersistenceRangeMode aPersistenceRangeMode, short aPersistenceRangeValue)
            :base(aSetupCommon, aFcent, aRbw, aVbw, aVbwMode, aTriggerData)
        {
            _yDataSpectrogram = aYDataSpectrogram;
            _nfft = aNfft;
            _fftOverlap = aFftOverlap;
            _spectrogramDetector = aSpectrogramDetector;
            _iqAnalyzerView = aIQAnalyzerView;
            _unitMagn = aUnitMagn;
            _measurementRangeMagnitude = aMeasurementRangeMagnitude;
            _yDataMagnitude = aYDataMagnitude;
            _vbwStartValueMagnitude = aVbwStartValueMagnitude;
            _triggerLevelMagnitude = aTriggerLevelMagnitude;
            _persistenceRangeMode = aPersistenceRangeMode;
            _persistenceRangeValue = aPersistenceRangeValue;
        }

        /// <summary>
        /// Constructor for SetupIQAnalyzer
        /// </summary>
        /// <param name="aSubMeasurementTzm">Function parameter holds 3006 response</param>
        public SetupIQAnalyzer(ISubMeasurementIQAnalyzerTzm aSubMeasurementTzm)
            : base(aSubMeasurementTzm)
        {
            // Builds a fresh YData from the response's reference and range, so this setup holds
            // its own axis object rather than the response's. YDataSpectrogram, and YDataMagnitude
            // below, must be non-null in the response, or reading Yref throws
            // NullReferenceException.
            _yDataSpectrogram = new YData(aSubMeasurementTzm.YDataSpectrogram.Yref, aSubMeasurementTzm.YDataSpectrogram.Yrange);
            _nfft = aSubMeasurementTzm.Nfft;
            _fftOverlap = aSubMeasurementTzm.FftOverlap;
            // The response carries device codes, and SubMeasurementTypeConvert maps them to the
            // model's enums for the detector, view, magnitude unit and persistence mode.
            _spectrogramDetector = SubMeasurementTypeConvert.GetSpectrogramDetector(aSubMeasurementTzm.SpectrogramDetector);
            _iqAnalyzerView = SubMeasurementTypeConvert.GetIQAnalyzerView(aSubMeasurementTzm.IQAnalyzerView);
            _unitMagn = SubMeasurementTypeConvert.GetUnitMagn(aSubMeasurementTzm.MagnitudeUnit);
            _measurementRangeMagnitude = aSubMeasurementTzm.MeasurementRangeMagnitude;
            _yDataMagnitude = new YData(aSubMeasurementTzm.YDataMagnitude.Yref, aSubMeasurementTzm.YDataMagnitude.Yrange);
            _vbwStartValueMagnitude = aSubMeasurementTzm.VbwStartValueMagnitude;
            _triggerLevelMagnitude = aSubMeasurementTzm.TriggerLevelMagnitude;
            _persistenceRangeMode = SubMeasurementTypeConvert.GetPersistenceRangeMode(aSubMeasurementTzm.PersistenceRangeMode);
            _persistenceRangeValue = aSubMeasurementTzm.PersistenceRangeValue;
        }

        #region ISetupIQAnalyzer Members

        /// <summary>
        /// Hides the base YData rather than overriding it. Access through a SetupIQAnalyzer-typed
        /// reference always throws, while code holding a base-typed reference still gets the base
        /// value. Use YRef for the reference level.
        /// </summary>
        public new IYData YData
        {
            get 
            {
                throw new Exception("ERROR SW: NOT relevant for IQAnalyzer; only Yref avalaible, therefore use Yref property for access.");
            }
        }

        public float YRef
        {
            // Reads the reference level from the base class's YData, which bypasses the throwing
            // property above.
            get { return base.YData.YRef; }
        }
        public IYData YDataSpectrogram
        {
            get { return _yDataSpectrogram; }
        }

        public uint Nfft
        {
            get { return _nfft; }
        }

        public float FftOverlap
        {
            get { return _fftOverlap; }
        }

        public SpectrogramDetector SpectrogramDetector
        {
            get { return _spectrogramDetector; }
        }

        public IQAnalyzerView IQAnalyzerView
        {
            get { return _iqAnalyzerView; }
        }
        public UnitMagn MagnitudeUnit
        {
            get { return _unitMagn; }
        }

        public float MeasurementRangeMagnitude
        {
            get { return _measurementRangeMagnitude; }
        }
        public IYData YDataMagnitude
        {
            get { return _yDataMagnitude; }
        }

        public float VbwStartValueMagnitude
        {
            get { return _vbwStartValueMagnitude; }
        }

        public float TriggerLevelMagnitude
        {
            get { return _triggerLevelMagnitude; }
        }

        public PersistenceRangeMode PersistenceRangeMode
        {
            get { return _persistenceRangeMode; }
        }

        public short PersistenceRangeValue
        {
            get { return _persistenceRangeValue; }
        }
        #endregion
    }
}
