using System;
using System.Diagnostics.CodeAnalysis;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder
{
    /// <summary>
    /// Represents one SubMeasurement of an LevelRecorder measurement
    /// </summary>
    [Serializable]
    public class SubMeasurementLevelRecorderAlritra : SubMeasurementTzm, ISubMeasurementLevelRecorderInternal
    {
        #region members
        /// <summary>
        /// Collection of traces for this SubMeasurement
        /// </summary>
        private ITraceCollectionLevelRecorderTzm _traceCollection;

        /// <summary>
        /// Center frequency of this measurement
        /// </summary>
        private double _fCent;
        /// <summary>
        /// Resolution band width of this measurement
        /// </summary>
        private double _rbw;
        /// <summary>
        /// Video band widht mode on or off of this measurement
        /// </summary>
        private OnOff _vbwMode;
        /// <summary>
        /// Video band width of this measurement
        /// </summary>
        private double _vbw;
        /// <summary>
        /// Time constant to calculate a root mean squared value
        /// </summary>
        private double _rmSavgTime;
        /// <summary>
        /// noise cap data that belongs to this measurement
        /// </summary>
        private NoiseCapData _noiseCapData;
        /// <summary>
        ///  y-axis data that belongs to this measurement
        /// </summary>
        private YDataTzm _yData;
        #endregion members

        /// <summary>
        /// Initializes a new instance of the <see cref="SubMeasurementLevelRecorderAlritra"/> class. 
        /// </summary>
        /// <param name="info">The <see cref="IndexInfoTzm"/> instance of </param>
        /// <param name="deviceSerial">The serial number of the device</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public SubMeasurementLevelRecorderAlritra(IndexInfoTzm info, string deviceSerial)
            : base(info, deviceSerial)
        {
            // Sets the trace collection's parent right after creating it, so the traces can reach
            // this sub-measurement.
            _traceCollection = new TraceCollectionLevelRecorderTzm();
            _traceCollection.Parent = this;
            _noiseCapData = new NoiseCapData();
            _yData = new YDataTzm();
        }
        /// <summary>
        /// The <see cref="MeasurementTypeTzm"/> this instance or subclass supports.
        /// </summary>
        public override MeasurementTypeTzm OwnMeasurementType
        {
            get { return MeasurementTypeTzm.Level; }
        }

        /// <summary>
        /// Abstract method to create a new instance of the current type. 
        /// Due to separation of interface and types we need to use a cloneables pattern.
        /// </summary>
        /// <returns>New Instance of this type.</returns>
        protected override ISubMeasurementTzm CreateNew()
        {
            // Used by the base clone. It passes the same index info and serial number, and Clone()
            // then copies the values onto the new instance.
            return new SubMeasurementLevelRecorderAlritra(Info, DeviceSerialNumber);
        }

        /// <summary>
        /// Clears all traces in this instance.
        /// </summary>
        public override void ClearTraces()
        {
            _traceCollection.ClearTzm();
        }

        /// <summary>
        /// Noisecapfactor of the noisecapdata
        /// </summary>
        public int NoiseCapFactor
        {
            // Delegates to the noise-cap object. Replacing Noisecapdata changes what this property
            // returns.
            get
            {
                return _noiseCapData.NoiseCapFactor;
            }
        }

        /// <summary>
        /// isNoiseCap of the noisecapdata
        /// </summary>
        public bool NoiseCap
        {
            get
            {
                return _noiseCapData.NoiseCap;
            }
        }

        /// <summary>
        /// Set noise cap
        /// </summary>
        /// <param name="factor">noise cap factor</param>
        /// <param name="isNoiseCap">noise cap mode</param>
        /// <exception cref="ArgumentException">Implicit through try/catch pattern at invalid parameters</exception>
        public void SetNoiseCap(int factor, bool isNoiseCap)
        {
            // Throws using the error text the noise-cap object reported.
            if (!TrySetNoiseCap(factor, isNoiseCap))
            {
                throw new ArgumentException(LastError);
            }
        }
        /// <summary>
        /// Tries to set the noise cap.
        /// </summary>
        /// <param name="factor">NoiseCap factor.</param>
        /// <param name="isNoiseCap">if set to <c>true</c> [is noise cap].</param>
        /// <returns></returns>
        public bool TrySetNoiseCap(int factor, bool isNoiseCap)
        {
            // On failure, copies the noise-cap object's error into LastError so the throwing
            // wrapper can report it.
            if (_noiseCapData.TrySetNoiseCap(factor, isNoiseCap))
            {
                return true;
            }
            LastError = _noiseCapData.GetLastError();
            return false;
        }

        /// <summary>
        /// Yref of the ydaza
        /// </summary>
        public float Yref
        {
            get
            {
                return _yData.Yref;
            }
        }

        /// <summary>
        /// Yscale of the ydaza
        /// </summary>
        public float Yrange
        {
            get
            {
                return _yData.Yrange;
            }
        }

        /// <summary>
        /// Sets the YData 
        /// </summary>
        /// <param name="yref">Yref value</param>
        /// <param name="yRange">YRange value</param>
        /// <exception cref="ArgumentException">Implicit through try/catch pattern at invalid parameters</exception>
        public void SetYData(float yref, float yRange)
        {
            // Throws using the error text the Y data object reported.
            if (!TrySetYData(yref, yRange))
            {
                throw new ArgumentException(LastError);
            }
        }

        /// <summary>
        /// Trys the set Y data.
        /// </summary>
        /// <param name="yref">Yref value</param>
        /// <param name="yRange">YRange value</param>
        /// <returns></returns>
        public bool TrySetYData(float yref, float yRange)
        {
            // On failure, copies the Y data object's error into LastError so the throwing wrapper
            // can report it.
            if (_yData.TrySetYData(yref, yRange))
            {
                return true;
            }
            LastError = _yData.GetLastError();
            return false;
        }
        /// <summary>
        /// The center frequency of this measurement
        /// </summary>
        public double FrequencyCenter
        {
            get
            {
                return _fCent;
            }
        }

        /// <summary>
        /// Alternative way to set the center frequency
        /// </summary>
        /// <param name="fcent">The new center frequency</param>
        public void SetFrequencyCenter(double fcent)
        {
            if (!TrySetFrequencyCenter(fcent))
            {
                throw new ArgumentException(LastError);
            }
        }

        /// <summary>
        /// Trys to set the center frequency
        /// </summary>
        /// <param name="fcent">The new center frequency</param>
        /// <returns>True if setting the center frequency succeeds, otherwise false</returns>
        public bool TrySetFrequencyCenter(double fcent)
        {
            // Any value is accepted, including NaN; this method always returns true.
            try
            {
                _fCent = fcent;
                return true;
            }
            catch
            {
                return false;
            }
        }
  
        /// <summary>
        /// Resolution bandwidth of this measurement
        /// </summary>
        public double Rbw
        {
            get
            {
                return _rbw;
            }
        }
        /// <summary>
        /// Video bandwidth mode of this measurement
        /// </summary>
        public OnOff Vbwmode
        {
            get
            {
                return _vbwMode;
            }
        }
        /// <summary>
        /// Video bandwidth of this measurement
        /// </summary>
        public double Vbw
        {
            get
            {
                return _vbw;
            }
        }

        /// <summary>
        /// Sets the Resolution bandwidth
        /// </summary>
        /// <param name="rbw">The new Resolution bandwidth</param>
        public void SetRbw(double rbw)
        {
            if (!TrySetRbw(rbw))
            {
                throw new ArgumentException(LastError);
            }
        }

        /// <summary>
        /// Trys to set the Resolution bandwidth
        /// </summary>
        /// <param name="rbw">The new Resolution bandwidth</param>
        /// <returns>True if setting the Resolution bandwidth succeeds, otherwise false</returns>
        public bool TrySetRbw(double rbw)
        {
            // Any value is accepted; this method always returns true.
            try
            {
                _rbw = rbw;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the Video bandwidth
        /// </summary>
        /// <param name="mode">The mode of the new Video bandwidth</param>
        /// <param name="vbw">The new Video bandwidth </param>
        /// <exception cref="ArgumentException">Implicit through try/catch pattern at invalid parameters</exception>
        public void SetVbw(OnOff mode, double vbw)
        {
            if (!TrySetVbw(mode, vbw))
            {
                throw new ArgumentException(LastError);
            }
        }
        /// <summary>
        /// Trys to set the Video bandwidth
        /// </summary>
        /// <param name="mode">The mode of the new Video bandwidth</param>
        /// <param name="vbw">The new Video bandwidth </param>
        public bool TrySetVbw(OnOff mode, double vbw)
        {
            // The mode and the bandwidth are stored together; neither is checked.
            _vbwMode = mode;
            _vbw = vbw;
            return true;
        }

        /// <summary>
        /// The time constant to calculate a root mean squared value
        /// </summary>
        public double RmSavgTime
        {
            get
            {
                return _rmSavgTime;
            }
        }

        /// <summary>
        /// Sets the time constant to calculate a root mean squared value.
        /// </summary>
        /// <param name="rmSavgTime">A time value of type double.</param>
        public void SetRmSavgTime(double rmSavgTime)
        {
            if (!TrySetRmSavgTime(rmSavgTime))
            {
                throw new ArgumentException(LastError);
            }
        }

        /// <summary>
        /// Sets the time constant to calculate a root mean squared value.
        /// </summary>
        /// <param name="rmSavgTime">A time value of type double.</param>
        public bool TrySetRmSavgTime(double rmSavgTime)
        {
            // Any value is accepted; this method always returns true.
            _rmSavgTime = rmSavgTime;
            return true;
        }

        /// <summary>
        /// Collection of traces for this SubMeasurement
        /// </summary>
        public ITraceCollectionLevelRecorderTzm TraceCollection
        {
            get { return _traceCollection; }
        }

        /// <summary>
        /// Y-axis data of this measurement
        /// </summary>
        public YDataTzm YData
        {
            get { return _yData; }
            set { _yData = value; }
        }

        /// <summary>
        /// noisecap data of this measurement
        /// </summary>
        public NoiseCapData Noisecapdata
        {
            get { return _noiseCapData; }
            set { _noiseCapData = value; }
        }

        /// <summary>
        /// Performs the "is equal" operation on any object.
        /// </summary>
        /// <param name="other">An object to be compared with <code>this()</code>.</param>
        /// <returns>Is true if other is equal to <code>this()</code>, otherwise false.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public override bool Equals(ISubMeasurementTzm other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            ISubMeasurementLevelRecorderInternal otherLogPer = other as ISubMeasurementLevelRecorderInternal;
            if (otherLogPer == null)
            {
                return false;
            }
            // The doubles are compared with exact equality; values that differ by rounding compare
            // unequal.
            if (otherLogPer.FrequencyCenter != FrequencyCenter)
            {
                return false;
            }
            if (otherLogPer.Rbw != Rbw)
            {
                return false;
            }
            if (otherLogPer.Vbw != Vbw)
            {
                return false;
            }
            if (otherLogPer.Vbwmode != Vbwmode)
            {
                return false;
            }
            if (otherLogPer.RmSavgTime != RmSavgTime)
            {
                return false;
            }
            // The traces and Y data are compared through their own Equals methods.
            if (!otherLogPer.TraceCollection.Equals(TraceCollection))
            {
                return false;
            }
            if (!otherLogPer.YData.Equals(YData))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Performs a memberwise clone operation (clonable). 
        /// </summary>
        /// <returns>A memberwise clone of this object as <see cref="object"/>.</returns>
        public override object Clone()
        {
            // If the base clone is not this interface type, null is returned and nothing is
            // copied.
            ISubMeasurementLevelRecorderInternal cloned =
                base.Clone() as ISubMeasurementLevelRecorderInternal;
            if (cloned == null)
            {
                return cloned;
            }
            // Values are copied through the throwing setters. Each of these always succeeds, so
            // none throws here.
            cloned.SetFrequencyCenter(FrequencyCenter);

            cloned.SetVbw(Vbwmode, Vbw);
            cloned.SetRmSavgTime(RmSavgTime);
            cloned.SetRbw(Rbw);

            // The trace collection, noise cap data and Y data are cloned rather than shared, so
            // changing the clone leaves this instance unchanged.
            cloned.TraceCollection = TraceCollection.Clone() as ITraceCollectionLevelRecorderTzm;
            cloned.TraceCollection.Parent = cloned;
            cloned.Noisecapdata = Noisecapdata.Clone() as NoiseCapData;
            cloned.YData = YData.Clone() as YDataTzm;

            return cloned;
        }
        #region ISubMeasurementLevelRecorderInternal Members
        /// <summary>
        /// Collection of traces for this SubMeasurement
        /// </summary>
        ITraceCollectionLevelRecorderTzm ISubMeasurementLevelRecorderInternal.TraceCollection
        {
            get { return _traceCollection; }
            set { _traceCollection = value; }
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Releases unmanaged and managed resources
        /// </summary>
        /// <param name="disposing">true if method was call directly and should free both managed and unmanaged resources</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the traces only once and only on an explicit dispose. The base dispose runs
            // on every call.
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
