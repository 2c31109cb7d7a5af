/*
 * Extends the scope sub-measurement with IQ-analyzer settings: spectrogram and magnitude scaling,
 * FFT parameters, detector, view, persistence range and a trace collection of its own. Scaling and
 * persistence values go through Try/Set pairs. The Try method validates, stores the rejection text
 * in LastError and returns false, and the Set method turns that failure into an ArgumentException
 * carrying the same text. Equality and disposal layer this class's fields and collection on top of
 * the scope base. The base keeps and disposes its own separate scope collection.
 */
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.IQAnalyzer.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.IQAnalyzer
{
    /// <summary>
    /// Members here work on the IQ collection held in this class. The scope collection that the
    /// base constructor creates remains a separate object.
    /// </summary>
    [System.Serializable]
    public class SubMeasurementIQAnalyzerTzm :
        Database_DeviceMemory.Scope.SubMeasurementScopeTzm,
        ISubMeasurementIQAnalyzerInternal
    {
        #region ##### private fields #####

        /// <summary>
        /// IQ traces only. ClearTraces and Equals on this class use this collection, not the base's
        /// scope collection.
        /// </summary>
        protected ITraceCollectionIQAnalyzerTzm _traceCollection;

        private SpectrogramDetector _spectrogramDetector;
        
        private YDataTzm _yDataSpectrogram;
        private uint _nfft;
        private float _fftOverlap;
        private IQAnalyzerView _iqAnalyzerView;

        private float _measurementRangeMagnitude;
        private UnitMagn _unitMagn;
        private YDataTzm _yDataMagnitude;
        private float _vbwStartValueMagnitude;
        private float _triggerLevelMagnitude;
        private PersistenceRangeMode _persistenceRangeMode;
        /// <summary>
        /// Values arriving through TrySetPersistenceRangeValue are limited to 2, 3 or 4. The
        /// PersistenceRangeValue setter writes without that check.
        /// </summary>
        private short _persistenceRangeValue;

        #endregion private fields

        #region ##### constructor #####

        public SubMeasurementIQAnalyzerTzm(IndexInfoTzm info, string deviceSerial)
            : base(info, deviceSerial)
        {
            _traceCollection = new TraceCollectionIQAnalyzerTzm();
            // Links the new collection back to its owner straight away, before any member can hand
            // it out.
            _traceCollection.Parent = this;   
            // Both scaling holders start default-constructed, so the Yref and Yrange getters can
            // read through them without a null check.
            _yDataMagnitude = new YDataTzm();
            _yDataSpectrogram = new YDataTzm();
        }

        #endregion constructor

        #region ##### interface implementation ISubMeasurementTzm #####
        public override MeasurementTypeTzm OwnMeasurementType { get { return MeasurementTypeTzm.IQAnalyzer; } }
        /// <summary>
        /// Returns a new instance carrying only Info and DeviceSerialNumber. Every other field
        /// starts at its constructor default.
        /// </summary>
        protected override ISubMeasurementTzm CreateNew()
        { return new SubMeasurementIQAnalyzerTzm(Info, DeviceSerialNumber); }
        /// <summary>
        /// Clears only the IQ collection. The scope collection in the base class keeps its traces.
        /// </summary>
        public override void ClearTraces()
        {
            _traceCollection.ClearTzm();
        }
        #endregion
        #region ##### interface implementation ISubMeasurementIQAnalyzerTzm #####

        public float YrefSpectrogram { get { return _yDataSpectrogram.Yref; }}

        public float YrangeSpectrogram { get { return _yDataSpectrogram.Yrange; }}

        public void SetYDataSpectrogram(float yref, float yRange)
        {
            // The exception message is the LastError text that the Try call has just stored.
            if (!TrySetYDataSpectrogram(yref, yRange))
                throw new System.ArgumentException(LastError);
        }

        /// <summary>
        /// Validation is left to YDataTzm. On rejection, that holder's error text is copied into
        /// LastError so callers of this object can read it.
        /// </summary>
        public bool TrySetYDataSpectrogram(float yref, float yRange)
        {
            if (_yDataSpectrogram.TrySetYData(yref, yRange))
                return true;
            LastError = _yDataSpectrogram.GetLastError();
            return false;
        }

        /// <summary>
        /// Replaces the holder wholesale with no validation. It must not be null, because
        /// YrefSpectrogram and YrangeSpectrogram read through it.
        /// </summary>
        public YDataTzm YDataSpectrogram
        {
            get { return _yDataSpectrogram; }
            set { _yDataSpectrogram = value; }
        }

        public uint Nfft { get { return _nfft; } set { _nfft = value;} }
        public float FftOverlap { get { return _fftOverlap; } set { _fftOverlap = value; } }
        public SpectrogramDetector SpectrogramDetector { get { return _spectrogramDetector; } set { _spectrogramDetector = value; } }
        public IQAnalyzerView IQAnalyzerView { get { return _iqAnalyzerView; } set { _iqAnalyzerView = value; } }

        public float YrefMagnitude
        {
            get { return _yDataMagnitude.Yref; }
        }
        public float YrangeMagnitude
        {
            get { return _yDataMagnitude.Yrange; }
        }

        public void SetYDataMagnitude(float yref, float yRange)
        {
            if (!TrySetYDataMagnitude(yref, yRange))
                throw new System.ArgumentException(LastError);
        }

        /// <summary>
        /// Uses the same pattern as the spectrogram pair, applied to the magnitude holder.
        /// </summary>
        public bool TrySetYDataMagnitude(float yref, float yRange)
        {
            if (_yDataMagnitude.TrySetYData(yref, yRange))
                return true;
            LastError = _yDataMagnitude.GetLastError();
            return false;
        }

        public UnitMagn MagnitudeUnit
        {
            get { return _unitMagn; }
            set { _unitMagn = value; }
        }

        /// <summary>
        /// Like YDataSpectrogram, this setter does no validation. The holder must stay non-null,
        /// because YrefMagnitude and YrangeMagnitude read through it.
        /// </summary>
        public YDataTzm YDataMagnitude
        {
            get { return _yDataMagnitude; }
            set { _yDataMagnitude = value; }
        }

        public float MeasurementRangeMagnitude
        {
            get { return _measurementRangeMagnitude; }
            set { _measurementRangeMagnitude = value; }
        }
        public float VbwStartValueMagnitude
        {
            get { return _vbwStartValueMagnitude; }
            set { _vbwStartValueMagnitude = value; } 
        }
        public float TriggerLevelMagnitude
        {
            get { return _triggerLevelMagnitude; }
            set { _triggerLevelMagnitude = value; }
        }
        public PersistenceRangeMode PersistenceRangeMode
        {
            get { return _persistenceRangeMode; } set { _persistenceRangeMode = value;}
        }
        public void SetPersistenceRangeValue(short aPersistenceRangeValue)
        {
            if (!TrySetPersistenceRangeValue(aPersistenceRangeValue))
                throw new System.ArgumentException(LastError);
        }

        /// <summary>
        /// For example, 3 is stored and true is returned. For 5, the old value stays, LastError is
        /// set by CheckValidYRange, and the Set variant throws with that text.
        /// </summary>
        public bool TrySetPersistenceRangeValue(short aPersistenceRangeValue)
        {
            if (!CheckValidYRange(aPersistenceRangeValue))
                return false;
            _persistenceRangeValue = aPersistenceRangeValue;
            return true;
        }
        /// <summary>
        /// This setter skips CheckValidYRange, so any short value is stored.
        /// </summary>
        public short PersistenceRangeValue
        {
            get { return _persistenceRangeValue; }
            set { _persistenceRangeValue = value; }
        }

        /// <summary>
        /// Unlike the constructor, this setter does not set Parent on the collection it receives.
        /// </summary>
        public ITraceCollectionIQAnalyzerTzm TraceCollection
        {
            get { return _traceCollection; }
            set { _traceCollection = value; }
        }


        #endregion interface implementation ISubMeasurementIQAnalyzerTzm

        #region ##### IDispose #####

        /// <summary>
        /// The IQ collection is disposed only on the first managed dispose. The base call then
        /// disposes the scope collection under the same _disposed guard.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
                if (disposing)
                    _traceCollection.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region ##### IEquatable #####

        /// <summary>
        /// Base.Equals already compares all the scope fields. On top of that, the IQ settings and
        /// the IQ trace collection are compared here.
        /// </summary>
        public override bool Equals(ISubMeasurementTzm other)
        {
            // The scope comparison runs first, so an other that is not a scope sub-measurement is
            // already rejected there.
            if (!base.Equals(other))
                return false;

            // A plain scope sub-measurement can pass base.Equals but fails this cast, so it never
            // equals an IQ analyzer when compared from this side.
            var otherIQAnalyzer = other as SubMeasurementIQAnalyzerTzm;

            if (otherIQAnalyzer == null)
                return false;
            if (otherIQAnalyzer.FrequencyCenter != this.FrequencyCenter)
                return false;
            if (otherIQAnalyzer.Vbw != this.Vbw)
                return false;
            if (otherIQAnalyzer.Vbwmode != this.Vbwmode)
                return false;
            if (otherIQAnalyzer.Nfft != _nfft || otherIQAnalyzer.FftOverlap != _fftOverlap)
                return false;
            // Float settings are compared with exact inequality, so a NaN setting makes an
            // instance unequal even to a copy of itself.
            if (otherIQAnalyzer.YrefSpectrogram != this.YrefSpectrogram || otherIQAnalyzer.YrangeSpectrogram != this.YrangeSpectrogram)
                return false;
            if (otherIQAnalyzer.YrefMagnitude != this.YrefMagnitude || otherIQAnalyzer.YrangeMagnitude != this.YrangeMagnitude)
                return false;
            if (otherIQAnalyzer.MagnitudeUnit != _unitMagn || otherIQAnalyzer.MeasurementRangeMagnitude != _measurementRangeMagnitude)
                return false;
            if (otherIQAnalyzer.VbwStartValueMagnitude != _vbwStartValueMagnitude || otherIQAnalyzer.TriggerLevelMagnitude != _triggerLevelMagnitude)
                return false;
            if (otherIQAnalyzer.PersistenceRangeMode != _persistenceRangeMode || otherIQAnalyzer.PersistenceRangeValue != _persistenceRangeValue)
                return false;
            // The collection is compared last, after the cheap field checks. The other object's
            // collection is asked, with this one passed as the argument.
            if (!otherIQAnalyzer.TraceCollection.Equals(_traceCollection))
                return false;
            return true;
        }

        #endregion

        /// <summary>
        /// Accepts only 2, 3 or 4. A short widens to float exactly, so 3 matches while 0 or 5 fail.
        /// On failure, LastError gets the localized text looked up for ID_InvalidValueForYRange;
        /// this method itself changes no field.
        /// </summary>
        private bool CheckValidYRange(float aRange)
        {
            var allowedValues = new float[] {2, 3, 4};
            var avList = new List<float>(allowedValues);
            var isValid = avList.Contains(aRange);
            if (!isValid)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidValueForYRange");
            }
            return isValid;
        }
    }
}
