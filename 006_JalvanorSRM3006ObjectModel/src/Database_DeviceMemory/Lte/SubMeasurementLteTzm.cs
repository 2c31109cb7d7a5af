/*
 * Keeps the settings of one LTE sub-measurement on top of the shared SubMeasurementTzm state:
 * averaging, noise-cap and power-correction helper objects, CellSync, CpLength, centre frequency,
 * Rbw, a signal count, an LTE trace collection and a list of common values. Checked settings come
 * as TryX/SetX pairs. TryX hands the values to the owning helper and, if the helper refuses,
 * copies the helper's error into LastError and returns false; SetX calls TryX and turns false into
 * an ArgumentException carrying LastError. Equals and Clone walk the same settings, and Clone
 * keeps the trace collection's Parent pointing at the object that owns it.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte
{
    [Serializable]
    public class SubMeasurementLteTzm : SubMeasurementTzm, ISubMeasurementLteInternal
    {
        private AveragingMethodTzm _avgMethod;
        private CellSync _cellSync;
        private CpLength _cpLength;
        private double _frequencyCenter;
        private NoiseCapData _noiseCapData;
        private int _noOfSignals;
        private PowerCorrection _powerCorrection;
        private double _rbw;

        /// <summary>
        /// Holds the LTE traces. Its Parent is set back to this object, both in the constructor and
        /// after cloning.
        /// </summary>
        private ITraceCollectionLteTzm _traceCollection;


        /// <summary>
        /// Creates fresh helper objects, so the pass-through getters such as AvgMethod or NoiseCap
        /// work right after construction. CellSync, CpLength, FrequencyCenter, Rbw and NoOfSignals
        /// keep their type defaults until they are set.
        /// </summary>
        public SubMeasurementLteTzm(IndexInfoTzm info, string deviceSerial)
            :base(info, deviceSerial)
        {
            _traceCollection = new TraceCollectionLteTzm();
            // Back-reference from the collection to its owning sub-measurement.
            _traceCollection.Parent = this;
            _avgMethod = new AveragingMethodTzm();
            _noiseCapData = new NoiseCapData();
            _powerCorrection = new PowerCorrection();
            // The list is declared further down with the interface members, but it is filled here
            // so CommonValues is never null after construction.
            _commonValues = new List<ITraceCommonLteValueTzm>();
        }


        /// <summary>
        /// The setter replaces the helper without any check. The AvgMethod, TimeAvg and
        /// NumberAverage getters then read from whatever object was assigned.
        /// </summary>
        public AveragingMethodTzm AveragingMethod
        {
            get { return _avgMethod; }
            set { _avgMethod = value; }
        }

        public NoiseCapData NoiseCapData
        {
            get { return _noiseCapData; }
            set { _noiseCapData = value; }
        }

        public int NoOfSignals
        {
            get { return _noOfSignals; }
            set { _noOfSignals = value; }
        }

        public PowerCorrection PowerCorrection
        {
            get { return _powerCorrection; }
            set { _powerCorrection = value; }
        }

        /// <summary>
        /// Read-only on the public type. Only the explicit ISubMeasurementLteInternal property can
        /// replace the collection, and Clone uses it to do so.
        /// </summary>
        public ITraceCollectionLteTzm TraceCollection
        {
            get { return _traceCollection; }
        }
        public CellSync CellSync
        {
            get { return _cellSync; }
            set { _cellSync = value; }
        }

        public CpLength CpLength
        {
            get { return _cpLength; }
            set { _cpLength = value; }
        }

        public double FrequencyCenter
        {
            get { return _frequencyCenter; }
        }

        public void SetFrequencyCenter(double fcent)
        {
            if (!TrySetFrequencyCenter(fcent))
            {
                throw new ArgumentException(this.LastError);
            }
        }

        /// <summary>
        /// Accepts any value and returns true, so SetFrequencyCenter never throws.
        /// </summary>
        public bool TrySetFrequencyCenter(double fcent)
        {
            _frequencyCenter = fcent;
            return true;
        }

        public double Rbw
        {
            get { return _rbw; }
        }

        public void SetRbw(double rbw)
        {
            if (!TrySetRbw(rbw))
            {
                throw new ArgumentException(LastError);
            }
        }

        /// <summary>
        /// Like TrySetFrequencyCenter, this takes any value and reports success.
        /// </summary>
        public bool TrySetRbw(double rbw)
        {
            _rbw = rbw;
            return true;
        }

        /// <summary>
        /// These three getters forward to the current averaging object instead of caching its
        /// values.
        /// </summary>
        public AvgMethod AvgMethod
        {
            get { return _avgMethod.AvgMethod; }
        }

        public int TimeAvg
        {
            get { return _avgMethod.TimeAvg; }
        }

        public int NumberAverage
        {
            get { return _avgMethod.NumberAverage; }
        }

        public void SetAveraging(AvgMethod method, int time, int number)
        {
            if (!this.TrySetAveraging(method, time, number))
            {
                throw new ArgumentException(LastError);
            }
        }

        /// <summary>
        /// Validation lives in AveragingMethodTzm. This method only relays the helper's verdict and
        /// its error text.
        /// </summary>
        public bool TrySetAveraging(AvgMethod method, int time, int number)
        {
            if (_avgMethod.TrySetAveraging(method, time, number))
            {
                return true;
            }

            // The helper's message is copied so that SetAveraging throws with the reason the
            // helper gave.
            LastError = _avgMethod.GetLastError();
            return false;
        }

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
            {
                throw new ArgumentException(LastError);
            }
        }

        public bool TrySetNoiseCap(int factor, bool isNoiseCap)
        {
            if (_noiseCapData.TrySetNoiseCap(factor, isNoiseCap))
            {
                return true;
            }
            LastError = _noiseCapData.GetLastError();
            return false;
        }

        public float CorrectionFactor
        {
            get { return _powerCorrection.CorrectionFactor; }
        }

        public bool isCorrectionOn
        {
            get { return _powerCorrection.isCorrectionOn; }
        }

        public bool TrySetCorrectionFactor(float factor, bool enableCorrection)
        {
            if (_powerCorrection.TrySetCorrectionFactor(factor, enableCorrection))
            {
                return true;
            }
            LastError = _powerCorrection.GetLastError();
            return false;
        }

        public void SetCorrectionFactor(float factor, bool enableCorrection)
        {
            if (!TrySetCorrectionFactor(factor, enableCorrection))
            {
                throw new ArgumentException(LastError);
            }
        }

        /// <summary>
        /// Returns a blank sub-measurement that carries the same Info and device serial, but none
        /// of this object's LTE settings.
        /// </summary>
        protected override ISubMeasurementTzm CreateNew()
        {
            return new SubMeasurementLteTzm(Info, DeviceSerialNumber);
        }

        /// <summary>
        /// Empties only the trace collection. The settings fields stay as they are.
        /// </summary>
        public override void ClearTraces()
        {
            _traceCollection.ClearTzm();
        }


        /// <summary>
        /// Compares only the averaging settings, by delegating to AveragingMethodTzm.Equals.
        /// </summary>
        public bool Equals(IAveragingMethodTzm other)
        {
            return _avgMethod.Equals(other);
        }

        #region ISubMeasurementLteInternal Members

        /// <summary>
        /// The setter lets Clone install a cloned collection in place of the shared one.
        /// </summary>
        ITraceCollectionLteTzm ISubMeasurementLteInternal.TraceCollection
        {
            get { return _traceCollection; }
            set { _traceCollection = value; }
        }

        private List<ITraceCommonLteValueTzm> _commonValues;

        public void AddCommonValue(ITraceCommonLteValueTzm aCommonLteValue)
        {
            if (!TryAddCommonValue(aCommonLteValue))
            {
                throw new ArgumentException(this.LastError);
            }
        }

        /// <summary>
        /// A null item is rejected with the localized "ID_NullItem" text in LastError. Any other
        /// item makes the method return true.
        /// </summary>
        public bool TryAddCommonValue(ITraceCommonLteValueTzm aCommonLteValue)
        {
            if (aCommonLteValue == null)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_NullItem");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the live list, so callers that change it change this object's state.
        /// </summary>
        public List<ITraceCommonLteValueTzm> CommonValues
        {
            get { return _commonValues; }
        }

        #endregion

        #region ISubMeasurementLteTzm Members

        /// <summary>
        /// Checks the base state first, then requires the other object to implement
        /// ISubMeasurementLteInternal. Helper objects are compared through their own Equals, with
        /// the other object's helper as the receiver. CellSync, CpLength and FrequencyCenter are
        /// compared with ==, so frequencies of 1.0 and 1.0000001 count as different. The first
        /// mismatch returns false.
        /// </summary>
        public override bool Equals(ISubMeasurementTzm other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            ISubMeasurementLteInternal otherSubMeaLteInternal = other as ISubMeasurementLteInternal;

            if (otherSubMeaLteInternal == null)
            {
                return false;
            }
            if (!otherSubMeaLteInternal.AveragingMethod.Equals(this.AveragingMethod))
            {
                return false;
            }
            if (otherSubMeaLteInternal.CellSync != this.CellSync)
            {
                return false;
            }
            if (otherSubMeaLteInternal.CpLength != this.CpLength)
            {
                return false;
            }
            if (otherSubMeaLteInternal.FrequencyCenter != this.FrequencyCenter)
            {
                return false;
            }
            if (!otherSubMeaLteInternal.NoiseCapData.Equals(this.NoiseCapData))
            {
                return false;
            }
            if (!otherSubMeaLteInternal.PowerCorrection.Equals(this.PowerCorrection))
            {
                return false;
            }
            if (!otherSubMeaLteInternal.TraceCollection.Equals(this.TraceCollection))
            {
                return false;
            }
            return true;
        }

        public override MeasurementTypeTzm OwnMeasurementType
        {
            get { return MeasurementTypeTzm.Lte; }
        }
        #endregion


        #region ICloneable Member

        /// <summary>
        /// Returns null when base.Clone does not yield an ISubMeasurementLteInternal. Otherwise the
        /// helpers are cloned so that edits on the copy do not reach the original. CellSync and
        /// CpLength are assigned directly.
        /// </summary>
        public override object Clone()
        {
            ISubMeasurementLteInternal clone = base.Clone() as ISubMeasurementLteInternal;
            if (clone == null)
            {
                return null;
            }
            clone.AveragingMethod = this.AveragingMethod.Clone() as AveragingMethodTzm;
            clone.CellSync = this.CellSync;
            clone.CpLength = this.CpLength;
            clone.NoiseCapData = this.NoiseCapData.Clone() as NoiseCapData;
            clone.PowerCorrection = this.PowerCorrection.Clone() as PowerCorrection;
            // Cannot throw, because TrySetFrequencyCenter always succeeds.
            clone.SetFrequencyCenter(this.FrequencyCenter);
            // NoOfSignals, Rbw and CommonValues are copied through the concrete type; CommonValues
            // gets its own list holding the same items.
            SubMeasurementLteTzm lteClone = clone as SubMeasurementLteTzm;
            if (lteClone != null)
            {
                lteClone._noOfSignals = this._noOfSignals;
                lteClone._rbw = this._rbw;
                lteClone._commonValues = new List<ITraceCommonLteValueTzm>(this._commonValues);
            }
            // The collection is cloned and then re-parented to the copy. Without the second step,
            // the copy's traces would not point at their own owner.
            clone.TraceCollection = this.TraceCollection.Clone() as ITraceCollectionLteTzm;
            clone.TraceCollection.Parent = clone;

            return clone;
        }

        #endregion
    }
}
