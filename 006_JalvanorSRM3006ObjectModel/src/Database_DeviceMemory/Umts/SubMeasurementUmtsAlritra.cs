/*
 * Holds the UMTS-specific settings of one sub-measurement on top of the SubMeasurementTzm base:
 * centre frequency, display layout, averaging, noise cap, Y-axis data and power correction, plus a
 * trace collection. Each settings group lives in its own component object, and the flat properties
 * read straight through to it. Each Set/TrySet pair forwards to the component's own TrySet and
 * copies its error text into LastError when the component refuses. Equals compares the base state
 * first and then every group. Clone fills the base's copy with cloned groups and re-points the
 * copied traces' Parent at the clone.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts
{
    /// <summary>
    /// A concentrator of the all sub routines belongs to the subMeasurement.
    /// Measurement is derived from child and parent.
    /// </summary>
    [Serializable]
    public class SubMeasurementUmtsAlritra: SubMeasurementTzm, ISubMeasurementUmtsTzm, ISubMeasurementUmtsInternal
    {
        #region private members of class

        /// <summary>
        /// Created in the constructor with Parent set to this instance; only the explicit
        /// ISubMeasurementUmtsInternal setter can swap it, which Clone relies on.
        /// </summary>
        private ITraceCollectionUmtsTzm _traceCollection = null;
        /// <summary>
        /// Starts at 0.0 and changes only through TrySetFrequencyCenter, since the public
        /// FrequencyCenter property has no setter.
        /// </summary>
        private double _frequencyCenter;
        /// <summary>
        /// Holds the default DisplayType value until Display is assigned.
        /// </summary>
        private DisplayType _display;
        private AveragingMethodTzm _avgMethod;
        private NoiseCapData _noiseCapData;
        private YDataTzm _yData;
        private PowerCorrection _powerCorrection;

        #endregion private members of class

        #region constructor

        public SubMeasurementUmtsAlritra(IndexInfoTzm info, string deviceSerial) 
            : base(info, deviceSerial)
        {
            // All components are created here, so read-through properties such as AvgMethod, Yref
            // or CorrectionFactor have an object to read on a fresh instance.
            _traceCollection = new TraceCollectionUmtsTzm();
            // The collection is told its owner; Clone repeats this step for its copy so the copied
            // traces name the copy as parent.
            _traceCollection.Parent = this;
            _avgMethod = new AveragingMethodTzm();
            _noiseCapData = new NoiseCapData();
            _yData = new YDataTzm();
            _powerCorrection = new PowerCorrection();
        }

        #endregion constructor

        #region properties of class

        /// <summary>
        /// collection of least 1 TraceUmts
        /// </summary>
        public ITraceCollectionUmtsTzm TraceCollection
        {
            // Read-only on the public surface; replacing the whole collection is reserved to the
            // ISubMeasurementUmtsInternal view.
            get { return _traceCollection; }
        }

        #endregion properties of class

        #region SetupTableData

        /// <summary>
        /// Averaging Method of SetupTableData
        /// </summary>
        public AveragingMethodTzm AveragingMethod
        {
            get
            {
                return _avgMethod;
            }
            set
            {
                // Replaces the whole component object, so the read-through properties such as
                // AvgMethod and TimeAvg report the new object's values from then on.
                _avgMethod = value;
            }
        }

        /// <summary>
        /// Noise Cap of SetupTableData
        /// </summary>
        public NoiseCapData NoiseCapData
        {
            get
            {
                return _noiseCapData;
            }
            set
            {
                _noiseCapData = value;
            }
        }

        /// <summary>
        /// Y-data of SetupTableData
        /// </summary>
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

        /// <summary>
        /// Power Correction Value of SetupTableData
        /// </summary>
        public PowerCorrection PowerCorrection
        {
            get 
            { 
                return _powerCorrection;

            }
            set
            {
                _powerCorrection = value;
            }
        }

        #endregion SetupTableData

        #region public methods of class

        /// <summary>
        /// Frequency center value will be used in the sweep operation
        /// </summary>
        public double FrequencyCenter
        {
            get
            {
                return _frequencyCenter; 
            }
        }

        /// <summary>
        /// Coded form of a view.  Single, Dual, Single Zoom, Dual Zoom
        /// </summary>
        public DisplayType Display
        {
            get
            {
                return _display; 
            }
            set
            {
                _display = value;
            }
        }


        #region methodes of class

        /// <summary>
        /// Frequency range of the device readed as a sweep and displayed as a traces on the GUI.
        /// </summary>
        /// <param name="fcent"></param>
        public void SetFrequencyCenter(double fcent)
        {
            // Turns a false result from the Try variant into an ArgumentException whose message is
            // the current LastError.
            if (!TrySetFrequencyCenter(fcent))
                throw new ArgumentException(this.LastError);
        }
        public bool TrySetFrequencyCenter(double fcent)
        {
            // Stores any value without checks, including negatives or NaN, and returns true, so
            // the throw in SetFrequencyCenter is not reached.
            _frequencyCenter = fcent;
            return true;
        }

        #endregion methodes of class

        #region methodes of AveragingMethodTzm

        public AvgMethod AvgMethod
        {
            // Reads through to whichever AveragingMethodTzm object is current, so assigning
            // AveragingMethod changes this value at once.
            get { return _avgMethod.AvgMethod; }
        }

        /// <summary>
        /// Number of averages per second  m/s
        /// </summary>
        public int TimeAvg
        {
            get { return _avgMethod.TimeAvg; }
        }

        /// <summary>
        /// Amount of total averaging
        /// </summary>
        public int NumberAverage
        {
            get { return _avgMethod.NumberAverage; }
        }
        public void SetAveraging(AvgMethod method, int time, int number)
        {
            if (!TrySetAveraging(method, time, number))
                throw new ArgumentException(this.LastError);
        }
        public bool TrySetAveraging(AvgMethod method, int time, int number)
        {
            // Range checking is left to the component. On refusal its GetLastError text is copied
            // into LastError, so SetAveraging can use that text as its exception message.
            if (_avgMethod.TrySetAveraging(method, time, number))
                return true;

            this.LastError = _avgMethod.GetLastError();
            return false;
        }

        #endregion methodes of AveragingMethodTzm

        #region methodes of NoiseCapData

        public int NoiseCapFactor
        {
            get { return _noiseCapData.NoiseCapFactor; }
        }

        public bool NoiseCap
        {
            get { return _noiseCapData.NoiseCap; }
        }

        public void SetNoiseCap(int factor, bool isNoiseCap)
        {
            if (!TrySetNoiseCap(factor, isNoiseCap))
                throw new ArgumentException(this.LastError);
        }
        public bool TrySetNoiseCap(int factor, bool isNoiseCap)
        {
            // Same pattern as TrySetAveraging: the noise-cap component validates, and its error
            // text becomes LastError on failure.
            if (_noiseCapData.TrySetNoiseCap(factor, isNoiseCap))
                return true;

            this.LastError = _noiseCapData.GetLastError();
            return false;
        }

        #endregion methodes of NoiseCapData

        #region Methodes of YDatatzm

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

        public void SetYData(float yref, float yRange)
        {
            if (!TrySetYData(yref, yRange))
                throw new ArgumentException(this.LastError);
        }
        public bool TrySetYData(float yref, float yRange)
        {
            // The Y-data component decides whether the reference and range pair is accepted; a
            // rejection leaves its reason in LastError.
            if (_yData.TrySetYData(yref, yRange))
                return true;

            this.LastError = _yData.GetLastError();
            return false;
        }

        #endregion  methodes of YDatatzm

        #region methodes of PowerCorrection
        public float CorrectionFactor
        {
            get
            {
                return _powerCorrection.CorrectionFactor;
            }
        }

        public bool isCorrectionOn
        {
            get
            {
                return _powerCorrection.isCorrectionOn;
            }
        }

        public bool TrySetCorrectionFactor(float factor, bool enableCorrection)
        {
            // The power-correction component validates the factor and flag together; its error
            // text is copied to LastError when it refuses.
            if (_powerCorrection.TrySetCorrectionFactor(factor, enableCorrection))
                return true;

            this.LastError = _powerCorrection.GetLastError();
            return false;
        }

        public void SetCorrectionFactor(float factor, bool enableCorrection)
        {
            if (!TrySetCorrectionFactor(factor, enableCorrection))
                throw new ArgumentException(this.LastError);
        }

        #endregion methodes of PowerCorrection

        #endregion public methods of class

        #region overrides

        /// <summary>
        /// Builds a fresh instance of this concrete type from the same Info and device serial, with
        /// default settings and an empty trace collection.
        /// </summary>
        protected override ISubMeasurementTzm CreateNew()
        {
            return new SubMeasurementUmtsAlritra(this.Info, this.DeviceSerialNumber);
        }

        /// <summary>
        /// Traces are of lists
        /// </summary>
        public override void ClearTraces()
        {
            // Empties the traces but keeps the same collection object and its Parent link.
            _traceCollection.ClearTzm();
        }

        #endregion overrides

        #region implementation of interfaces

        /// <summary>
        /// To Compare the submeasurement object on the memory :: Device selected by the user could be consist of unspecified submeasurement objects.
        /// </summary>
        public bool Equals(IAveragingMethodTzm other)
        {
            // Compares only the averaging component with the given object, not the whole
            // sub-measurement.
            return this._avgMethod.Equals(other);
        }

        /// <summary>
        /// To Compare the submeasurement object on the memory :: Device selected by the user could be consist of unspecified submeasurement objects.
        /// </summary>
        public bool Equals(IYDataTzm other)
        {
            // Compares only the Y-data component with the given object, not the whole
            // sub-measurement.
            return this._yData.Equals(other);
        }

        #endregion implementation of interfaces

        #region implementation of ISubMeasurementUmtsInternal

        /// <summary>
        /// Explicit implementation adds the setter that the public TraceCollection property lacks;
        /// Clone assigns the copied collection through it.
        /// </summary>
        ITraceCollectionUmtsTzm ISubMeasurementUmtsInternal.TraceCollection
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

        #endregion ISubMeasurementUmtsInternal

        #region Object Overrides

        public override bool Equals(ISubMeasurementTzm other)
        {
            // Common state is checked first, so a mismatch there ends the comparison before any
            // UMTS-specific work.
            if (! (base.Equals(other)))
            {
                return false;
            }
            
            // If the `as` cast yields null because the other object lacks the UMTS internal
            // interface, the result is false.
            ISubMeasurementUmtsInternal otherUmts = other as ISubMeasurementUmtsInternal;
            if (otherUmts == null)
	        {
		        return false;
	        }
            // Exact double comparison: a centre frequency of 100.0 against 100.0000001 counts as
            // different.
            if (otherUmts.FrequencyCenter != this.FrequencyCenter)
	        {
		        return false;
	        }

            if (otherUmts.Display != this.Display)
	        {
		        return false;
	        }

            // Each settings group is compared through its own Equals, and the first difference
            // returns false.
            if (!otherUmts.AveragingMethod.Equals(this.AveragingMethod))
            {
                return false;
            }

            if (!otherUmts.NoiseCapData.Equals(this.NoiseCapData))
            {
                return false;
            }

            if (!otherUmts.YData.Equals(this.YData))
            {
                return false;
            }

            if (!otherUmts.PowerCorrection.Equals(this.PowerCorrection))
            {
                return false;
            }

            // The trace collection is compared last, after all the settings groups have matched.
            if (!otherUmts.TraceCollection.Equals(this.TraceCollection))
            {
                return false;
            }

            return true;
        }

        #endregion Object Overrides

        #region ISubMeasurementTzm Member

        /// <summary>
        /// Fixed for this class, and every instance reports UMTS as its measurement type.
        /// </summary>
        public override MeasurementTypeTzm OwnMeasurementType
        {
            get { return MeasurementTypeTzm.UMTS; }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Deep copy of the subMeasurement
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The base copy is viewed through the internal interface so its read-only members,
            // such as TraceCollection, can be replaced below.
            ISubMeasurementUmtsInternal clone = base.Clone() as ISubMeasurementUmtsInternal;
            if (clone == null)
            {
                return this.Clone();
            }

            // Frequency is copied through SetFrequencyCenter, which accepts any value here,
            // because the public property cannot be assigned.
            clone.SetFrequencyCenter(FrequencyCenter);
            clone.Display = Display;
            // Each group is replaced by the result of its own Clone, so the copy is not given this
            // object's component instances.
            clone.AveragingMethod = AveragingMethod.Clone() as AveragingMethodTzm;
            clone.NoiseCapData = NoiseCapData.Clone() as NoiseCapData;
            clone.YData = YData.Clone() as YDataTzm;
            clone.PowerCorrection = PowerCorrection.Clone() as PowerCorrection;
            clone.TraceCollection = TraceCollection.Clone() as ITraceCollectionUmtsTzm;
            // Re-points the cloned trace collection's Parent at the clone, matching what the
            // constructor does for a new instance.
            clone.TraceCollection.Parent = clone;
            return clone;
        }

        #endregion
    }
}
