/*
 * Stores one spectrum sub measurement: frequency span, resolution and video bandwidth, averaging
 * settings, Y axis reference and range, and a trace collection that points back to it as Parent.
 * Each setting has a TrySet method that checks the input, sets LastError and returns false when it
 * is rejected, and a Set method that turns that false into an ArgumentException. The averaging and
 * Y data checks are left to AveragingMethodTzm and YDataTzm. Equals, Clone and Dispose extend the
 * base versions with these spectrum fields and the trace collection.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum
{
    [Serializable()]
    public class SubMeasurementSpectrumTzm :
        SubMeasurementTzm,
        ISubMeasurementSpectrumInternal,
        ISubMeasurementSpectrumTzm
    {
        #region private member
        private double _frequencyMin;
        private double _frequencyMax;
        private double _rbw;
        private OnOff _vbwMode;
        private double _vbw;
        private AveragingMethodTzm _method;
        private YDataTzm _yData;
        /// <summary>
        /// Can be replaced through the explicit interface property. After replacing it, Clone
        /// resets its Parent so the traces refer to their new owner.
        /// </summary>
        protected ITraceCollectionSpectrumTzm _traceCollection;
        #endregion
        #region ctor
        public SubMeasurementSpectrumTzm(IndexInfoTzm info, string deviceSerial)
            : base(info, deviceSerial)
        {
            _traceCollection = new TraceCollectionSpectrumAlritra();
            // The trace collection gets this instance as Parent right after it is created.
            _traceCollection.Parent = this;
            // Created here so that the getters that read through them, such as AvgMethod and Yref,
            // have an object to read from.
            _method = new AveragingMethodTzm();
            _yData = new YDataTzm();
        }
        #endregion

        #region ISubMeasurementSpectrumTzm Members

        public double FrequencyMin
        {
            get
            {
                return _frequencyMin;
            }
        }

        public double FrequencyMax
        {
            get
            {
                return _frequencyMax;
            }
        }

        public double Rbw
        {
            get
            {
                return _rbw;
            }
        }

        public OnOff Vbwmode
        {
            get
            {
                return _vbwMode;
            }
        }

        public double Vbw
        {
            get
            {
                return _vbw;
            }
        }

        public AvgMethod AvgMethod
        {
            get
            {
                return _method.AvgMethod;
            }
        }

        public int TimeAvg
        {
            get
            {
                return _method.TimeAvg;
            }
        }

        public int NumberAverage
        {
            get
            {
                return _method.NumberAverage;
            }
        }

        public float Yref
        {
            get
            {
                return _yData.Yref;
            }
        }

        public float Yrange
        {
            get
            {
                return _yData.Yrange;
            }
        }

        public void SetFrequencyRange(double fmin, double fmax)
        {
            if (!TrySetFrequencyRange(fmin, fmax))
            {
                throw new ArgumentException(LastError);
            }
        }

        public bool TrySetFrequencyRange(double fmin, double fmax)
        {
            // Equal bounds pass. For example, (100, 100) is accepted, while (200, 100) is rejected
            // with a localized message and the stored range stays unchanged.
            if (fmin > fmax)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_LowFrequencyHigherThanHighFrequency");
                return false;
            }
            _frequencyMin = fmin;
            _frequencyMax = fmax;
            return true;
        }

        public void SetRbw(double rbw)
        {
            if (!TrySetRbw(rbw))
            {
                throw new ArgumentException(LastError);
            }
        }

        public bool TrySetRbw(double rbw)
        {
            // Any value is accepted, so SetRbw never throws; the same holds for TrySetVbw and
            // SetVbw.
            _rbw = rbw;
            return true;
        }

        public void SetVbw(OnOff mode, double vbw)
        {
            if (!TrySetVbw(mode, vbw))
            {
                throw new ArgumentException(LastError);
            }
        }

        public bool TrySetVbw(OnOff mode, double vbw)
        {
            _vbwMode = mode;
            _vbw = vbw;
            return true;
        }

        public void SetAveraging(AvgMethod method, int time, int number)
        {
            if (!TrySetAveraging(method, time, number))
            {
                throw new ArgumentException(LastError);
            }
        }

        public bool TrySetAveraging(AvgMethod method, int time, int number)
        {
            // The range checks are done in AveragingMethodTzm, and its error text is copied into
            // LastError.
            if (!_method.TrySetAveraging(method, time, number))
            {
                LastError = _method.GetLastError();
                return false;
            }
            return true;
        }

        public void SetYData(float yref, float yRange)
        {
            if (!TrySetYData(yref, yRange))
            {
                throw new ArgumentException(LastError);
            }
        }

        public bool TrySetYData(float yref, float yRange)
        {
            if (!_yData.TrySetYData(yref, yRange))
            {
                LastError = _yData.GetLastError();
                return false;
            }
            return true;
        }
        #endregion

        #region ISubMeasurementSpectrumInternal Members

        /// <summary>
        /// The public view is read-only; the setter exists only on the explicit
        /// ISubMeasurementSpectrumInternal implementation below.
        /// </summary>
        public ITraceCollectionSpectrumTzm TraceCollection
        {
            get
            {
                return _traceCollection;
            }
        }

        public AveragingMethodTzm AveragingMethod
        {
            get
            {
                return _method;
            }
            set
            {
                _method = value;
            }
        }

        public YDataTzm YData
        {
            get
            {
                return _yData;
            }
            set
            {
                _yData = value;
            }
        }

        #endregion

        #region overrides
        
        /// <summary>
        /// Returns a new instance with the same index info and device serial, but with default
        /// spectrum settings and a new trace collection.
        /// </summary>
        protected override ISubMeasurementTzm CreateNew()
        {
            return new SubMeasurementSpectrumTzm(Info, DeviceSerialNumber);
        }

        public override void ClearTraces()
        {
            _traceCollection.ClearTzm();
        }

        public override bool Equals(ISubMeasurementTzm other)
        {
            // The base fields are checked first. A sub measurement of another kind fails the cast
            // and is not equal, and the doubles are compared exactly.
            if (!base.Equals(other)) return false;

            ISubMeasurementSpectrumInternal otherSp = other as ISubMeasurementSpectrumInternal;
            if (null == otherSp) return false;

            if (otherSp.FrequencyMin != FrequencyMin) return false;
            if (otherSp.FrequencyMax != FrequencyMax) return false;
            if (otherSp.Rbw != Rbw) return false;
            if (otherSp.Vbw != Vbw) return false;
            if (otherSp.Vbwmode != Vbwmode) return false;
            // Trace, averaging and Y data equality are decided by those objects' own Equals.
            if (!otherSp.TraceCollection.Equals(_traceCollection)) return false;
            if (!otherSp.AveragingMethod.Equals(_method)) return false;
            if (!otherSp.YData.Equals(_yData)) return false;
            return true;
        }

        public override MeasurementTypeTzm OwnMeasurementType
        {
            get
            {
                return MeasurementTypeTzm.Spectrum;
            }
        }

        public override object Clone()
        {
            ISubMeasurementSpectrumInternal clone = base.Clone() as ISubMeasurementSpectrumInternal;
            // Returns null when the base clone is not a spectrum sub measurement.
            if (null == clone) return clone;

            // Values are copied through the public setters. The frequency range passes the fmin <=
            // fmax check because the range already met it on this instance.
            clone.SetFrequencyRange(FrequencyMin, FrequencyMax);
            clone.SetRbw(Rbw);
            clone.SetVbw(Vbwmode, Vbw);
            clone.TraceCollection = TraceCollection.Clone() as ITraceCollectionSpectrumTzm;
            // Without this step the cloned traces would still name the original as their Parent.
            clone.TraceCollection.Parent = clone;
            clone.AveragingMethod = AveragingMethod.Clone() as AveragingMethodTzm;
            clone.YData = YData.Clone() as YDataTzm;
            return clone;
        }
        #endregion

        #region ISubMeasurementSpectrumInternal Members


        /// <summary>
        /// Lets internal code such as Clone replace the trace collection.
        /// </summary>
        ITraceCollectionSpectrumTzm ISubMeasurementSpectrumInternal.TraceCollection
        {
            get
            {
                return _traceCollection;
            }
            set
            {
                _traceCollection = value;
            }
        }

        #endregion

        #region Removing traces (Dispose)
        protected override void Dispose(bool disposing)
        {
            // The traces are disposed once, on the disposing path, before the base class releases
            // its own part.
            if (!_disposed)
            {
                if (disposing)
                {
                    _traceCollection.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

    }
}
