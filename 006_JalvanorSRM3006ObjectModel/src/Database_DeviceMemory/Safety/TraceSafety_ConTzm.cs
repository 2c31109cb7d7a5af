/*
 * Extends a generic trace of ITraceSafety_ConValueTzm values with two value/noise-flag pairs, a
 * total pair and an others pair. Each pair is written through a Try method that hands value and
 * flag together to the pair object, copies the pair's error text into LastError when it is
 * rejected and returns false. The matching Set method turns that false into an ArgumentException
 * carrying GetLastError(). Clone and Equals run the base-class logic first and then copy or
 * compare both pairs, and the Total and Others properties expose the pair objects themselves for
 * that work.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety
{
    public class TraceSafety_ConTzm : TraceBase<ITraceSafety_ConValueTzm>, ITraceSafety_ConInternal
    {
        /// <summary>
        /// Both pairs are created in the constructor, so the getters below only see null if null is
        /// assigned through the Total or Others setter.
        /// </summary>
        private IValue_NoiseFlag_Pair _totalValue;
        private IValue_NoiseFlag_Pair _othersValue;

        public TraceSafety_ConTzm(Database_DeviceMemory.Common.Interfaces.TraceType traceType, bool overdriven)
            : base(traceType, overdriven)
        {
            // Each instance gets its own pair objects, so two traces share a pair only after one
            // is assigned through Total or Others.
            _totalValue = new Value_NoiseFlag_Pair();
            _othersValue = new Value_NoiseFlag_Pair();
        }

        protected override Database_DeviceMemory.Common.Interfaces.ITraceBase<ITraceSafety_ConValueTzm> CreateNew()
        {
            // Passes on the trace type and overdriven flag so the new instance used for cloning
            // starts with the same settings as this one.
            return new TraceSafety_ConTzm(Tracetype, Overdriven);
        }


        #region ITraceSafety_Con_Tzm Members

        /// <summary>
        /// Value float
        /// </summary>
        public float TotalValue
        {
            get { return _totalValue.Value; }
        }
        /// <summary>
        /// Reads the same pair object as TotalValue, so value and flag always describe one stored
        /// pair.
        /// </summary>
        public NoiseFlagsTzm TotalNoiseFlag
        {
            get { return _totalValue.Flag; }
        }


        /// <summary>
        /// Struct cannot be used in interfaces => function as workaround
        /// 
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="flag">Flag</param>
        public void SetTotalValue(float value, NoiseFlagsTzm flag)
        {
            // Set delegates to Try, so both paths apply the same pair validation and differ only
            // in reporting a failure as an exception.
            if (!TrySetTotalValue(value, flag))
            {
                throw new System.ArgumentException(GetLastError());
            }
        }

        /// <summary>
        /// Struct cannot be used in interfaces => function as workaround
        /// 
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="flag">Flag</param>
        public bool TrySetTotalValue(float value, NoiseFlagsTzm flag)
        {
            // Value and flag are validated together by the pair; LastError changes only on
            // rejection, so a successful call leaves any earlier error text in place.
            if (!_totalValue.TrySetValuePair(value, flag))
            {
                LastError = _totalValue.GetLastError();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Value float
        /// </summary>
        public float OthersValue
        {
            get { return _othersValue.Value; }
        }
        public NoiseFlagsTzm OthersNoiseFlag
        {
            get { return _othersValue.Flag; }
        }


        /// <summary>
        /// Struct cannot be used in interfaces => function as workaround
        /// 
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="flag">Flag</param>
        public void SetOthersValue(float value, NoiseFlagsTzm flag)
        {
            // Same pattern as SetTotalValue, applied to the others pair.
            if (!TrySetOthersValue(value, flag))
            {
                throw new System.ArgumentException(GetLastError());
            }
        }

        /// <summary>
        /// Struct cannot be used in interfaces => function as workaround
        /// 
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="flag">Flag</param>
        public bool TrySetOthersValue(float value, NoiseFlagsTzm flag)
        {
            // Rejection copies the others pair's error into LastError, the same field used by the
            // total pair.
            if (!_othersValue.TrySetValuePair(value, flag))
            {
                LastError = _othersValue.GetLastError();
                return false;
            }
            return true;
        }

        #endregion



        #region ICloneable Members

        /// <summary>
        /// Method to clone a trace
        /// </summary>
        /// <returns>Clone of trace data</returns>
        public override object Clone()
        {
            // If the base clone is not of the internal interface type, null is returned instead of
            // a copy that lacks the two pairs.
            var clone = base.Clone() as ITraceSafety_ConInternal;
            if (clone == null)
            {
                return null;
            }
            // Values and flags are written into the clone's own pair objects rather than handing
            // over this instance's pair references, so later edits to one trace do not affect the
            // other.
            clone.TrySetTotalValue(TotalValue, TotalNoiseFlag);
            clone.TrySetOthersValue(OthersValue, OthersNoiseFlag);
            return clone;
        }
        #endregion
        #region IEquatable<ITraceSafety_Con_Tzm> Members

        public override bool Equals(Database_DeviceMemory.Common.Interfaces.ITraceBase<ITraceSafety_ConValueTzm> other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            // A trace that passes the base comparison but does not implement the internal
            // interface is treated as unequal.
            var clone = other as ITraceSafety_ConInternal;
            if (clone == null)
            {
                return false;
            }
            // The pair objects are compared with their own Equals, after the base check and with
            // the total pair before the others pair.
            if (!clone.Total.Equals(Total))
            {
                return false;
            }
            if (!clone.Others.Equals(Others))
            {
                return false;
            }
            return true;
        }
        #endregion

        #region INTERNALINTERFACE

        /// <summary>
        /// Returns the live pair object; assigning a new one redirects TotalValue, TotalNoiseFlag
        /// and the total setters to it.
        /// </summary>
        public IValue_NoiseFlag_Pair Total
        {
            get
            {
                return _totalValue;
            }
            set
            {
                _totalValue = value;
            }
        }

        /// <summary>
        /// Same role as Total, for the others pair.
        /// </summary>
        public IValue_NoiseFlag_Pair Others
        {
            get
            {
                return _othersValue;
            }
            set
            {
                _othersValue = value;
            }
        }

        #endregion
    }
}
