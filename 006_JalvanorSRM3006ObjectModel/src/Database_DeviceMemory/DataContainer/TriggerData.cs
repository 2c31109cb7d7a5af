/*
 * Holds one set of trigger settings and timing values, which change only all at once through
 * TrySetTriggerData or SetTriggerData. TrySetTriggerData validates delay, time span and time
 * resolution in that order and stops at the first failure, leaving a localized message in
 * LastError. It assigns all seven fields only after every check passes, so a rejected call leaves
 * the earlier values untouched. SetTriggerData wraps it and throws ArgumentException carrying
 * LastError. Clone builds its copy through SetTriggerData, and Equals compares all seven values
 * one by one.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer
{
    public class TriggerData : ItemTryParseBase, ITriggerData, ITryParsePattern, ICloneable, IEquatable<ITriggerData>
    {
        #region --- private ---
        private TriggerMode _triggermode;
        private float _triggerLevel;
        private float _triggerDelay;
        private TriggerEdge _triggeredge;
        private DateTime _triggerDate;
        private double _timeSpan;
        private double _timeResolution;
        #endregion --- private ---

        #region --- public ---
        public TriggerMode Triggermode
        {
            get { return _triggermode; }
        }

        public float TriggerLevel
        {
            get { return _triggerLevel; }
        }

        public float TriggerDelay
        {
            get { return _triggerDelay; }
        }

        public TriggerEdge Triggeredge
        {
            get { return _triggeredge; }
        }

        public DateTime TriggerDate
        {
            get { return _triggerDate; }
        }

        public double TimeSpan
        {
            get { return _timeSpan; }
        }

        public double TimeResolution
        {
            get { return _timeResolution; }
        }

        public void SetTriggerData(TriggerMode triggerMode, float triggerLevel, float triggerDelay, TriggerEdge triggerEdge, DateTime triggerDate, double timeSpan, double timeResolution)
        {
            // Keeps validation in one place. The exception message is whatever the first failing
            // check wrote to LastError.
            if (!this.TrySetTriggerData(triggerMode, triggerLevel, triggerDelay, triggerEdge, triggerDate, timeSpan, timeResolution))
            {
                throw new ArgumentException(this.LastError);
            }
        }

        public bool TrySetTriggerData(TriggerMode triggerMode, float triggerLevel, float triggerDelay, TriggerEdge triggerEdge, DateTime triggerDate, double timeSpan, double timeResolution)
        {
            // Checks return at the first failure. With both an invalid delay and an invalid time
            // span, only the delay message reaches LastError.
            if (!this.CheckValidTriggerDelay(triggerDelay))
            {
                return false;
            }

            if (!this.CheckValidTimeSpan(timeSpan))
            {
                return false;
            }

            if (!this.CheckValidTimeResolution(timeResolution))
            {
                return false;
            }

            // Fields are assigned only after all three checks pass. Mode, level, edge and date are
            // stored without any range check.
            _triggermode = triggerMode;
            _triggerLevel = triggerLevel;
            _triggerDelay = triggerDelay;
            _triggeredge = triggerEdge;
            _triggerDate = triggerDate;
            _timeSpan = timeSpan;
            _timeResolution = timeResolution;
            return true;
        }
        #endregion --- public ---

        #region --- ICloneable ---
        public object Clone()
        {
            // The copy goes through validation. Cloning an instance whose values were never set
            // therefore throws, because its default time span of zero is below the minimum.
            TriggerData clone = new TriggerData();
            clone.SetTriggerData(this.Triggermode, this.TriggerLevel, this.TriggerDelay, this.Triggeredge, this.TriggerDate, this.TimeSpan, this.TimeResolution);
            return clone;
        }
        #endregion --- ICloneable ---

        #region --- IEquatable ---
        public bool Equals(ITriggerData other)
        {
            // Any ITriggerData implementation can be compared, since only its properties are read.
            if (other == null)
            {
                return false;
            }

            if (other.Triggermode != this.Triggermode)
            {
                return false;
            }

            // Floats and doubles are compared exactly, so values differing only in their last bit
            // count as unequal.
            if (other.TriggerLevel != this.TriggerLevel)
            {
                return false;
            }

            if (other.TriggerDelay != this.TriggerDelay)
            {
                return false;
            }

            if (other.Triggeredge != this.Triggeredge)
            {
                return false;
            }

            // DateTime equality compares ticks only, so two dates with the same ticks but a
            // different Kind count as equal.
            if (other.TriggerDate != this.TriggerDate)
            {
                return false;
            }

            if (other.TimeSpan != this.TimeSpan)
            {
                return false;
            }

            if (other.TimeResolution != this.TimeResolution)
            {
                return false;
            }

            return true;
        }
        #endregion --- IEquatable ---

        #region --- private ---
        private bool CheckValidTriggerDelay(float triggerDelay)
        {
            bool valid = true;

            // Accepted delay is -90 to 200 inclusive. For example, -90 passes and -90.5 fails.
            if (triggerDelay < -90f)
            {
                valid = false;
            }

            if (triggerDelay > 200f)
            {
                valid = false;
            }

            if (!valid)
            {
                // LastError is written only on failure. A passing check leaves any earlier message
                // in place.
                this.LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidValueForTriggerDelay");
            }

            return valid;
        }

        private bool CheckValidTimeSpan(double timeSpan)
        {
            bool valid = true;

            // Accepted time span is 1e-09 to 86400 inclusive, so zero and negative spans fail.
            if (timeSpan < 1e-09)
            {
                valid = false;
            }

            if (timeSpan > 86400d)
            {
                valid = false;
            }

            if (!valid)
            {
                this.LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidValueForTimeSpan");
            }

            return valid;
        }

        private bool CheckValidTimeResolution(double timeResolution)
        {
            bool valid = true;

            // Accepted resolution is 1e-09 to 5400 inclusive. It is checked independently of the
            // span, so a span of 10 with a resolution of 20 is accepted.
            if (timeResolution < 1e-09)
            {
                valid = false;
            }

            if (timeResolution > 5400d)
            {
                valid = false;
            }

            if (!valid)
            {
                this.LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidValueForTimeResolution");
            }

            return valid;
        }
        #endregion --- private ---
    }
}
