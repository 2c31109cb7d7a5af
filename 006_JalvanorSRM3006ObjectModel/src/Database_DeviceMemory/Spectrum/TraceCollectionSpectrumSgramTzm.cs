/*
 * Holds the traces of a spectrum spectrogram, capped at 50000 entries, together with an overdriven
 * flag and a spectrogram detector. The trace type is not stored; it is derived from the detector
 * whenever it is read. CreateNew and Clone both carry the flag and the detector over to the new
 * object. Equality requires both values to match, in addition to the base comparison.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum
{
    public class TraceCollectionSpectrumSgramTzm : TraceCollectionTzm<ITraceSpectrumSgramTzm, ITraceSpectrumValueTzm>, ITraceCollectionSpectrumSgramTzm
    {        
        #region Fields
        protected const int _maxTraces = 50000;
        private bool _overdriven;
        private SpectrogramDetector _spectrogramDetector;
        #endregion

        #region Ctors

        public TraceCollectionSpectrumSgramTzm(bool aOverdriven,
            SpectrogramDetector aSpectrogramDetector)
        {
            // Both values are fixed at construction, but they can be changed later through the
            // public setters.
            _overdriven=aOverdriven;
            _spectrogramDetector = aSpectrogramDetector;
        }
        #endregion

        protected override ITraceCollectionTzm<ITraceSpectrumSgramTzm, ITraceSpectrumValueTzm> CreateNew()
        {
            // Passes the current flag and detector so that a fresh instance starts with the same
            // settings as this one.
            return new TraceCollectionSpectrumSgramTzm(Overdriven, SpectrogramDetector);
        }

        public override object Clone()
        {
            TraceCollectionSpectrumSgramTzm collection = base.Clone() as TraceCollectionSpectrumSgramTzm;

            if (collection == null)
                return null;

            // Each trace is cloned and appended. A clone of the wrong type aborts the whole
            // operation, and the partly built collection is dropped with a null return.
            foreach (ITraceSpectrumSgramTzm trace in Traces)
            {
                ITraceSpectrumSgramTzm traceClone = trace.Clone() as ITraceSpectrumSgramTzm;

                if (traceClone == null)
                    return null;

                collection.AddTrace(traceClone);
            }

            // Set again after the traces are copied, so the clone's values match this instance
            // whatever the base clone left.
            collection.Overdriven = Overdriven;
            collection.SpectrogramDetector = SpectrogramDetector;

            return collection;
        }

        public override bool TryAddTrace(ITraceSpectrumSgramTzm trace)
        {
            // With exactly 50000 traces stored, the next add is refused and a localized message is
            // placed in LastError. Below the cap, the list's TryAdd result is returned.
            if (Traces.Count >= _maxTraces)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_MaxNumberOfTraceEntriesReached");
                return false;
            }
            return Traces.TryAdd(trace);
        }

        public ITraceSpectrumSgramTzm GetTrace(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.TraceType traceType)
        {
            return null;
        }


        public int MaxTraces
        {
            get { return _maxTraces; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is overdriven since the lest measurement start.
        /// Every time a measure start is issued it is cleared
        /// </summary>
        /// <value><c>true</c> if this instance is overdriven; otherwise, <c>false</c>.</value>
        public bool Overdriven
        {
            get { return _overdriven; }
            set { _overdriven = value; }
        }

        /// <summary>
        /// Use this to Get of Set the detector
        /// </summary>
        /// <value>The detector.</value>
        public SpectrogramDetector SpectrogramDetector
        {
            get { return _spectrogramDetector; }
            set { _spectrogramDetector=value;}
        }

        /// <summary>
        /// Gets the type of the trace.
        /// </summary>
        /// <value>The type of the trace.</value>
        public Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.TraceType TraceType
        {
            // Read fresh from the detector each time through InfoBaseConverter, so changing
            // SpectrogramDetector changes TraceType at once.
            get { return InfoBaseConverter.GetTraceType(_spectrogramDetector); }
        }

        /// <summary>
        /// Collections are equal only when the base comparison passes, the other object is a
        /// spectrum spectrogram collection, and both the overdriven flag and the detector match.
        /// </summary>
        public override bool Equals(ITraceCollectionTzm<ITraceSpectrumSgramTzm, ITraceSpectrumValueTzm> other)
        {
            if (!base.Equals(other))
                return false;

            ITraceCollectionSpectrumSgramTzm otherAsSpectrumTraceCollection
                = other as ITraceCollectionSpectrumSgramTzm;

            if (otherAsSpectrumTraceCollection == null)
                return false;

            if (otherAsSpectrumTraceCollection.Overdriven != Overdriven)
                return false;
            if (otherAsSpectrumTraceCollection.SpectrogramDetector != SpectrogramDetector)
                return false;
            
            return true;
        }
    }
}
