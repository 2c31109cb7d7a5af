/*
 * Holds an immutable trace value together with safety-evaluation details: a noise flag, a service
 * name, an RBW and a frequency range. The constructor checks the service name and the frequency
 * range before it stores any field, so an object that fails validation is never created. CreateNew
 * rebuilds a copy from the public properties. Equals requires every field to match exactly, in
 * addition to the base comparison.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety
{
    public class TraceSafetyValueTzm : TraceBaseValueTzm, ITraceSafetyValueTzm
    {
        #region Fields
        private readonly NoiseFlagsTzm _noiseFlag;
        private readonly string _serviceName;
        private readonly double _rbw;
        private readonly double _frequencyMin;
        private readonly double _frequencyMax;
#endregion

        #region Ctors
        public TraceSafetyValueTzm(float traceValue, NoiseFlagsTzm noiseFlag, string serviceName,
            double rbw, double frequencyMin, double frequencyMax)
            : base(traceValue)
        {
            // Validation comes before any assignment, so a thrown ArgumentException leaves no
            // partly built object. The RBW and the noise flag are not checked.
            if (!CheckServiceName(serviceName))
                throw new ArgumentException("Invalid Service Name");

            if (!CheckFrequencyRange(frequencyMin, frequencyMax))
                throw new ArgumentException("Invalid Frequency Range");
            
            _noiseFlag = noiseFlag;
            _serviceName = serviceName;
            _rbw = rbw;
            _frequencyMin = frequencyMin;
            _frequencyMax = frequencyMax;
        }

        #endregion

        #region Properties
        public NoiseFlagsTzm NoiseFlag
        {
            get { return _noiseFlag; }
        }

        public string ServiceName
        {
            get { return _serviceName; }
        }

        public double Rbw
        {
            get { return _rbw; }
        }

        public double FrequencyMinimum
        {
            get { return _frequencyMin; }
        }

        public double FrequencyMaximum
        {
            get { return _frequencyMax; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// An equal minimum and maximum is accepted. For example, 100 to 100 passes, while 200 to
        /// 100 is rejected.
        /// </summary>
        private bool CheckFrequencyRange(double frequencyMin, double frequencyMax)
        {
            if (frequencyMax >= frequencyMin)
                return true;

            return false;
        }


        private bool CheckServiceName(string serviceName)
        {
            // Names of up to 15 characters are accepted, and a 16-character name is rejected. A
            // null name throws NullReferenceException here instead of the ArgumentException below.
            if (serviceName.Length > 15)
                return false;

            return true;
        }

        /// <summary>
        /// Passes the current values back through the constructor, so the copy goes through the
        /// same validation again.
        /// </summary>
        protected override ITraceBaseValue CreateNew()
        {
            return new TraceSafetyValueTzm(TraceBaseValue, NoiseFlag, ServiceName, Rbw, FrequencyMinimum, FrequencyMaximum);
        }

        /// <summary>
        /// Doubles are compared with exact ==. Values that differ only by rounding, such as an RBW
        /// of 0.1 and one computed as 0.1000001, make the objects unequal.
        /// </summary>
        public override bool Equals(ITraceBaseValue other)
        {
            if (!base.Equals(other))
                return false;

            ITraceSafetyValueTzm otherAsTraceSafetyValue = other as ITraceSafetyValueTzm;

            if (otherAsTraceSafetyValue == null)
                return false;

            if (otherAsTraceSafetyValue.NoiseFlag != NoiseFlag)
                return false;

            if (otherAsTraceSafetyValue.ServiceName != ServiceName)
                return false;

            if (otherAsTraceSafetyValue.Rbw != Rbw)
                return false;

            if (otherAsTraceSafetyValue.FrequencyMinimum != FrequencyMinimum)
                return false;

            if (otherAsTraceSafetyValue.FrequencyMaximum != FrequencyMaximum)
                return false;

            return true;
        }
        #endregion
    }
}
