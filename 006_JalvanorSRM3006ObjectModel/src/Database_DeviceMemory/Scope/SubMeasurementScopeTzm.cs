/*
 * Models one scope sub-measurement: center frequency, RBW and VBW, vertical scaling, trigger data,
 * per-value overdrive flags, and a trace collection owned by this object. Settings use Try/Set
 * pairs, where Try reports failure through LastError and Set throws ArgumentException. The Try
 * methods for frequency, RBW and VBW accept any value. Clone gets a new instance from base.Clone
 * and then copies each setting, assigning clones of the collection, scaling and trigger data.
 * Equals compares the same set of values, and Dispose releases the collection before the base
 * class.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Alritra.Logging;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;     

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope
{
    [Serializable]
    public class SubMeasurementScopeTzm : SubMeasurementTzm, ISubMeasurementScopeInternal
    {
        #region ##### private fields #####        
        /// <summary>
        /// Holds one flag per appended value, in insertion order. Being readonly keeps the list
        /// object fixed, while its contents grow through TryAddAdditionalOverdrivenData or through
        /// the list the getter hands out.
        /// </summary>
        private readonly List<bool> _overdrivenValues;
        /// <summary>
        /// Protected and replaceable through the internal interface. Clone uses that route to
        /// install the cloned collection.
        /// </summary>
        protected ITraceCollectionScopeTzm _scopeTraceCollection;
        private double _frequencyCenter;
        private double _rbw;
        private OnOff _vbwMode;
        private double _vbw;
        private YDataTzm _yData;
        private TriggerData _triggerData;
        #endregion private fields

        #region ##### constructor #####        
        public SubMeasurementScopeTzm(IndexInfoTzm info, string deviceSerial)
            : base(info, deviceSerial)
        {
            _scopeTraceCollection = new TraceCollectionScopeTzm();
            // Parent is set immediately, so the collection refers to its owner from construction
            // on.
            _scopeTraceCollection.Parent = this;   
            _yData = new YDataTzm();
            _triggerData = new TriggerData();
            _overdrivenValues = new List<bool>();
        }
        #endregion constructor
        #region ##### interface implementation ISubMeasurementTzm #####        
        public override MeasurementTypeTzm OwnMeasurementType { get { return MeasurementTypeTzm.Scope; } }
        /// <summary>
        /// Returns a new instance with only Info and DeviceSerialNumber copied. Clone fills in the
        /// remaining settings afterwards.
        /// </summary>
        protected override ISubMeasurementTzm CreateNew()
        { return new SubMeasurementScopeTzm(Info, DeviceSerialNumber); }
        public override void ClearTraces()
        {
            // Empties the traces but keeps the collection object and its Parent link.
            _scopeTraceCollection.ClearTzm();
        }
        #endregion
        #region ##### interface implementation ISubMeasurementScopeTzm #####        
        public float Yref { get { return _yData.Yref; }}
        public float Yrange { get { return _yData.Yrange; }}
        
        public void SetYData(float yref, float yRange)
        {
            if(!TrySetYData(yref, yRange))
                throw new ArgumentException(LastError);
        }
        
        /// <summary>
        /// Validation is left to YDataTzm. On rejection, its error text moves into LastError and
        /// the stored scaling keeps its old values.
        /// </summary>
        public bool TrySetYData(float yref, float yRange)
        {
            if (_yData.TrySetYData(yref, yRange))
                return true;
            LastError = _yData.GetLastError();
            return false;
        }
        
        /// <summary>
        /// All seven trigger getters read through the current TriggerData object, so replacing it
        /// through the TriggerData setter changes them together.
        /// </summary>
        public TriggerMode Triggermode { get { return _triggerData.Triggermode; } }        
        public float TriggerLevel { get { return _triggerData.TriggerLevel; } }        
        public float TriggerDelay { get { return _triggerData.TriggerDelay; } }        
        public TriggerEdge Triggeredge { get { return _triggerData.Triggeredge; } }        
        public DateTime TriggerDate { get { return _triggerData.TriggerDate; } }        
        public double TimeSpan { get { return _triggerData.TimeSpan; } }
        public double TimeResolution { get { return _triggerData.TimeResolution; } }        
        
        public void SetTriggerData(TriggerMode triggerMode, float triggerLevel, float triggerDelay, TriggerEdge triggerEdge, DateTime triggerDate, double timeSpan, double timeResolution)
        {
            if (!TrySetTriggerData(triggerMode, triggerLevel, triggerDelay, triggerEdge, triggerDate, timeSpan, timeResolution))
                throw new ArgumentException(LastError);
        }
        
        public bool TrySetTriggerData(TriggerMode triggerMode, float triggerLevel, float triggerDelay, TriggerEdge triggerEdge, DateTime triggerDate, double timeSpan, double timeResolution)
        {
            // All seven values are handed to TriggerData in one call. Whether a rejected call
            // leaves part of them changed depends on that class.
            if (_triggerData.TrySetTriggerData(triggerMode, triggerLevel, triggerDelay, triggerEdge, triggerDate, timeSpan, timeResolution))
                return true;
            LastError = _triggerData.GetLastError();
            return false;
        }
        
        public double FrequencyCenter { get { return _frequencyCenter; }}
        
        public void SetFrequencyCenter(double fcent)
        {
            if (!TrySetFrequencyCenter(fcent))
                throw new ArgumentException(LastError);
        }
        
        /// <summary>
        /// Stores any value, including negative or NaN, and reports success every time, so
        /// SetFrequencyCenter cannot throw.
        /// </summary>
        public bool TrySetFrequencyCenter(double fcent)
        {
            _frequencyCenter = fcent;
            return true;
        }
        
        public double Rbw { get { return _rbw; }}
        
        public OnOff Vbwmode { get { return _vbwMode; }}
        
        public double Vbw { get { return _vbw; }}
        
        public void SetRbw(double rbw)
        {
            if (!TrySetRbw(rbw))
                throw new ArgumentException(LastError);
        }
        
        /// <summary>
        /// Like the frequency center, RBW is stored as given and success is always reported.
        /// </summary>
        public bool TrySetRbw(double rbw)
        {
            _rbw = rbw;
            return true;
        }
        
        public void SetVbw(OnOff mode, double vbw)
        {
            if (!TrySetVbw(mode, vbw))
                throw new ArgumentException(LastError);
        }
        
        /// <summary>
        /// Mode and bandwidth are stored together exactly as passed. Neither is checked, and the
        /// other is not consulted either.
        /// </summary>
        public bool TrySetVbw(OnOff mode, double vbw)
        {
            _vbwMode = mode;
            _vbw = vbw;
            return true;
        }
        
        /// <summary>
        /// Read-only here. Replacing the collection is possible only through the explicit
        /// ISubMeasurementScopeInternal property.
        /// </summary>
        public ITraceCollectionScopeTzm TraceCollection
        {
            get { return _scopeTraceCollection; }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so callers can change it directly, and Equals
        /// and Clone see those changes.
        /// </summary>
        public List<bool> AdditionalOverdrivenData { get { return _overdrivenValues; } }
        public bool TryAddAdditionalOverdrivenData(bool overdriven)
        {
            // Any exception from Add is caught, and its message becomes LastError.
            try
            {
                _overdrivenValues.Add(overdriven);
                return true;
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return false;
            }
        }
        public void AddAdditionalOverdrivenData(bool overdriven)
        {
            if (TryAddAdditionalOverdrivenData(overdriven))
                return;
            // Unlike the other Set methods, this exception carries no message, although LastError
            // still holds the text.
            throw new ArgumentException();
        }
        
        /// <summary>
        /// The setter replaces the object without validation. It must stay non-null, because Yref,
        /// Yrange and Equals read through it.
        /// </summary>
        public YDataTzm YData { get { return _yData; } set { _yData = value; } }

        public TriggerData TriggerData { get { return _triggerData; } set { _triggerData = value; } }


        #region ##### interface implementation ISubMeasurementScopeInternal #####

        /// <summary>
        /// Explicit implementation, so only code holding the internal interface can swap the
        /// collection.
        /// </summary>
        ITraceCollectionScopeTzm ISubMeasurementScopeInternal.TraceCollection
        {
            get { return _scopeTraceCollection; }
            set { _scopeTraceCollection = value; }
        }

        #endregion interface implementation ISubMeasurementScopeInternal
        #endregion

        #region ##### Cloneable #####
        
        public override object Clone()
        {
            var sms = base.Clone() as ISubMeasurementScopeInternal;
            // If base.Clone yields something that is not ISubMeasurementScopeInternal, the cast
            // gives null and that null is returned.
            if (sms == null)
                return sms;
            
            // The Set methods are safe to call here, because their Try counterparts accept any
            // value and cannot fail.
            sms.SetFrequencyCenter(FrequencyCenter);
            sms.SetRbw(Rbw);
            sms.SetVbw(Vbwmode, Vbw);
            // This replaces the collection that the new instance made in its constructor. The
            // cloned collection's Parent is set to the clone here.
            sms.TraceCollection = TraceCollection.Clone() as ITraceCollectionScopeTzm;            
            // The cast to the concrete class requires sms to be a SubMeasurementScopeTzm or
            // subclass. Any other implementation of the interface throws InvalidCastException
            // here.
            sms.TraceCollection.Parent = (SubMeasurementScopeTzm)sms;
            sms.YData = YData.Clone() as YDataTzm;
            sms.TriggerData = TriggerData.Clone() as TriggerData;
            // Flags are appended to the clone's own list, which its constructor left empty, so
            // order and count match; for example, a source list of true, false yields true, false
            // in the clone.
            foreach (bool overdriven in AdditionalOverdrivenData)
                sms.AddAdditionalOverdrivenData(overdriven);

            return sms;
        }
        #endregion Cloneable

        #region ##### IDispose #####

        /// <summary>
        /// Disposes the collection only once, and only for managed disposal, then lets the base
        /// finish under its own guard.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
                if (disposing)
                    _scopeTraceCollection.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region ##### IEquatable #####

        public override bool Equals(ISubMeasurementTzm other)
        {
            // Base fields are checked first. The scope-specific checks below run only when those
            // already match.
            if (!base.Equals(other))
                return false;

            // Cast through the internal interface, so any implementation of it, such as the IQ
            // analyzer subclass, can compare equal here.
            var otherScope = other as ISubMeasurementScopeInternal;

            if (otherScope == null)
                return false;
            // Doubles are compared exactly, so values that differ only by rounding count as
            // different.
            if (otherScope.FrequencyCenter != this.FrequencyCenter)
                return false;
            if (otherScope.Rbw != this.Rbw)
                return false;
            if (otherScope.Vbw != this.Vbw)
                return false;
            if (otherScope.Vbwmode != this.Vbwmode)
                return false;
            // Each contained object is asked to compare itself with this instance's counterpart.
            // The other's properties must therefore be non-null.
            if (!otherScope.TraceCollection.Equals(_scopeTraceCollection))
                return false;
            if (!otherScope.YData.Equals(_yData))
                return false;
            if (!otherScope.TriggerData.Equals(_triggerData))
                return false;
            // Counts are checked before the index loop, which keeps the loop within both lists.
            // For example, true, false against true gives false here, before any element is read.
            if (otherScope.AdditionalOverdrivenData.Count != AdditionalOverdrivenData.Count)
                return false;
            for (int i = 0; i < AdditionalOverdrivenData.Count; i++)
                if (otherScope.AdditionalOverdrivenData[i] != AdditionalOverdrivenData[i])
                    return false;
            return true;
        }

        #endregion
    }
}
