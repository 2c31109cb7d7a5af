/*
 * Represents a spectrum spectrogram sub-measurement that holds detector, time resolution and view
 * settings beside two kinds of trace storage: the inherited single collection, set here to a
 * TraceCollectionSpectrumAlritra, and a separate set of spectrogram collections. The constructor
 * builds both and points the inherited collection back at this object. ClearTraces empties the
 * inherited collection and then each spectrogram collection. Equals adds the three settings to the
 * base comparison, and CreateNew rebuilds an instance from index info and device serial only.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum
{
    [Serializable]
    public class SubMeasurementSpectrumSgramTzm: SubMeasurementSpectrumTzm, ISubMeasurementSpectrumSgramInternal, ISubMeasurementSpectrumSgramTzm
    {
        #region Fields
        private SpectrogramDetector _spectrogramDetector;
        private uint _spectrogramTimeRes;
        private SpectrogramView _spectrogramView;
        private ITraceCollectionsSpectrumSgramTzm _traceCollectionsSpectrumSgramTzm;
        #endregion Fields

        #region Constructors
        public SubMeasurementSpectrumSgramTzm(IndexInfoTzm info, string deviceSerial) : base(info, deviceSerial)
        {
            // Parent is set only after this assignment, so the back-reference goes to the
            // collection this class keeps.
            _traceCollection = new TraceCollectionSpectrumAlritra();
            // The spectrogram collections are held apart from the base trace collection;
            // Dispose touches only the base one.
            _traceCollectionsSpectrumSgramTzm = new TraceCollectionsSpectrumSgramTzm();
            _traceCollection.Parent = this;
        }
        #endregion Constructors

        #region Methods
        #region ISubMeasurementSpectrumSgramTzm
        public SpectrogramDetector SpectrogramDetector
        {
            get
            { return _spectrogramDetector; }
            set
            { _spectrogramDetector = value; }
        }
        public uint SpectrogramTimeRes
        {
            get
            { return _spectrogramTimeRes; }
            set
            { _spectrogramTimeRes = value; }
        }
        public SpectrogramView SpectrogramView
        {
            get
            { return _spectrogramView; }
            set
            { _spectrogramView = value; }
        }
        public ITraceCollectionsSpectrumSgramTzm TraceCollections
        {
            get
            { return _traceCollectionsSpectrumSgramTzm; }
            // ClearTraces enumerates this value, so it must be non-null whenever traces are
            // cleared.
            set
            { _traceCollectionsSpectrumSgramTzm = value; }
        }
        #endregion ISubMeasurementSpectrumSgramTzm
        #region Base Class Methods
        protected override ISubMeasurementTzm CreateNew()
        {
           // Only Info and the serial are passed on, so the new instance starts with default
           // spectrogram settings and the fresh collections its constructor creates.
           return new SubMeasurementSpectrumSgramTzm(Info, DeviceSerialNumber);
        }
        public override void ClearTraces()
        {
            _traceCollection.ClearTzm();
            // Each spectrogram collection is cleared in place; the set of collections itself keeps
            // its members.
            foreach (var collection in _traceCollectionsSpectrumSgramTzm)
                collection.ClearTzm();
        }
        #region ISubMeasurementTzm
        public override MeasurementTypeTzm OwnMeasurementType
        {
            get { return MeasurementTypeTzm.SpectrumSgram; }
        }
        public override bool Equals(ISubMeasurementTzm other)
        {
            if (!base.Equals(other)) return false;
            // The internal interface carries the spectrogram settings, so an object lacking it is
            // unequal even if the base check passed. Trace collections are not compared.
            var otherSgram = other as ISubMeasurementSpectrumSgramInternal;
            if (otherSgram == null) return false;
            if (otherSgram.SpectrogramDetector != SpectrogramDetector) return false;
            if (otherSgram.SpectrogramTimeRes != SpectrogramTimeRes) return false;
            if (otherSgram.SpectrogramView != SpectrogramView) return false;
            return true;
        }
        #endregion ISubMeasurementTzm
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // The inherited collection is disposed only when disposing is true; otherwise only
                // the base call below runs.
                if (disposing)
                { _traceCollection.Dispose(); }
            }
            base.Dispose(disposing);
        }
        #endregion Base Class Methods
        #endregion Methods
    }
}
