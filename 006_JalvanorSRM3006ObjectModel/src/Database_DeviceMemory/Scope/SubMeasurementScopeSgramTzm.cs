using System;
using System.Linq;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope
{
    /// <summary>
    /// Scope submeasurement with spectrogram settings on top: FFT size and overlap, RBW, detector,
    /// view and separate spectrogram y scaling.
    /// </summary>
    [Serializable]
    public class SubMeasurementScopeSgramTzm : SubMeasurementScopeTzm, ISubMeasurementScopeSgramInternal
    {
        #region ---------------- private -------------------

        /// <summary>
        /// Spectrogram y axis contains two values:
        /// Yref (the lower level of a logarithmic y axis)
        /// Yrange (the displayed logarithmic range, in decibel).
        /// </summary>
        private IYDataTzm _yDataSpectrogram;
        private uint _nfft;
        private float _fftOverlap;
        private double _spectrogramRBW;
        private SpectrogramDetector _spectrogramDetector;
        private SpectrogramView _spectrogramView;
        private ITraceCollectionScopeHiResTzm _traceCollection;
        private ITraceCollectionsScopeSgramTzm _traceCollectionsScopeSgramTzm;
        #endregion

        #region -------------- public --------------------------

        public float YrefSpectrogram
        {
            // The Y accessors read through _yDataSpectrogram, which the constructor never creates;
            // it must be assigned through YDataSpectrogram first.
            get { return _yDataSpectrogram.Yref; }
        }

        public float YrangeSpectrogram
        {
            get { return _yDataSpectrogram.Yrange; }
        }

        public void SetYDataSpectrogram(float aYrefSpectrogram, float aYrangeSpectrogram)
        {
            if (!this.TrySetYDataSpectrogram(aYrefSpectrogram, aYrangeSpectrogram))
            {
                throw new ArgumentException(this.LastError);
            }
        }
        public bool TrySetYDataSpectrogram(float aYrefSpectrogram, float aYrangeSpectrogram)
        {
            // On failure the error text is copied from the y-data object into LastError, so the
            // Set variant can throw it.
            if (_yDataSpectrogram == null)
            {
                this.LastError = "Spectrogram y data has not been assigned.";
                return false;
            }

            bool success = _yDataSpectrogram.TrySetYData(aYrefSpectrogram, aYrangeSpectrogram);

            if (success == false)
            {
                this.LastError = _yDataSpectrogram.GetLastError();
                return false;
            }

            return true;
        }

        /// <summary>
        /// ISubMeasurementScopeSgram
        /// Range of represented y values
        /// </summary>
        public IYDataTzm YDataSpectrogram
        {
            get { return _yDataSpectrogram; }
            set { _yDataSpectrogram = value; }
        }

        /// <summary>
        /// ISubMeasurementScopeSgram
        /// FFT size
        /// </summary>
        public uint Nfft
        {
            get { return _nfft; }
            set { _nfft = value; }
        }

        /// <summary>
        /// ISubMeasurementScopeSgram
        /// FFT overlapping
        /// </summary>
        public float FftOverlap
        {
            get { return _fftOverlap; }
            set { _fftOverlap = value; }
        }

        /// <summary>
        /// Spectrogram's resolution bandwidth
        /// </summary>
        public double SpectrogramRBW
        {
            get { return _spectrogramRBW; }
            set { _spectrogramRBW = value; }
        }

        /// <summary>
        /// Trace Average/Detector type
        /// </summary>
        public SpectrogramDetector SpectrogramDetector
        {
            get { return _spectrogramDetector; }
            set { _spectrogramDetector = value; }
        }

        /// <summary>
        /// Spectrogram view
        /// </summary>
        public SpectrogramView SpectrogramView
        {
            get { return _spectrogramView; }
            set { _spectrogramView = value; }
        }

        /// <summary>
        /// High resolution traces belonging to this submeasurement
        /// </summary>
        public ITraceCollectionScopeHiResTzm TraceCollection
        {
            get { return _traceCollection; }
            set { _traceCollection = value; }
        }

        /// <summary>
        /// Spectrogram trace collections belonging to this submeasurement
        /// </summary>
        public ITraceCollectionsScopeSgramTzm TraceCollections
        {
            get { return _traceCollectionsScopeSgramTzm; }
            set { _traceCollectionsScopeSgramTzm = value; }
        }
        #endregion -------- public -----------------


        #region ---------- ctor ------------

        public SubMeasurementScopeSgramTzm(IndexInfoTzm info, string deviceSerial)
            : base(info, deviceSerial)
        {
            // Both trace collections are created here so they are never null on a new instance.
            _traceCollection = new TraceCollectionScopeHiResTzm();
            _traceCollectionsScopeSgramTzm = new TraceCollectionsScopeSgramTzm();

            // Set traces 'up'.
            _traceCollection.Parent = this;
            
        }
        #endregion ------ ctor ---------

        #region ------------- protected --------------

        /// <summary>
        /// ISubMeasurementTzm - Factory method
        /// </summary>
        /// <returns>new instance of type ISubMeasurementTzm</returns>
        protected override ISubMeasurementTzm CreateNew()
        {
            // The copy gets the same index info and serial number, but none of the spectrogram
            // settings or traces.
            return new SubMeasurementScopeSgramTzm(this.Info, this.DeviceSerialNumber);
        }
        #endregion ---- protected -------------

        #region ------------------- ISubMeasurementTzm -------------

        public override void ClearTraces()
        {
            // The high-resolution traces and the traces of every spectrogram trace collection are
            // cleared; the collections themselves stay.
            _traceCollection.ClearTzm();
            foreach (var collection in _traceCollectionsScopeSgramTzm)
                collection.ClearTzm();
        }

        public override MeasurementTypeTzm OwnMeasurementType
        {
            get { return MeasurementTypeTzm.ScopeSgram; }
        }
        /// <summary>
        /// Equality adds only the detector and view to the base comparison; FFT size, overlap, RBW
        /// and y scaling are not compared.
        /// </summary>
        public override bool Equals(ISubMeasurementTzm other)
        {
            // Base call
            if (!base.Equals(other))
            {
                return false;
            }

            ISubMeasurementScopeSgramInternal otherScopeSgramSub = other as ISubMeasurementScopeSgramInternal;

            if (otherScopeSgramSub == null)
            {
                return false;
            }

            // Check detector
            if (otherScopeSgramSub.SpectrogramDetector != this.SpectrogramDetector)
            {
                return false;
            }

            if (otherScopeSgramSub.SpectrogramView != this.SpectrogramView)
            {
                return false;
            }

            return true;
        }
        #endregion --------- ISubMeasurementTzm --------

        #region -------------- protected -------------

        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the
        // runtime from inside the finalizer and you should not reference
        // other objects. Only unmanaged resources can be disposed.
        protected override void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!_disposed)
            {
                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                if (disposing)
                {
                    // Managed resources are released only on an explicit Dispose, never from the
                    // finalizer; the base call still runs on every path.
                    _traceCollection.Dispose();
                }
            }

            // Call base class implementation.
            base.Dispose(disposing);
        }
        #endregion ------------- protected -----------

    }

}
