/*
 * Generic scope trace collection that adds a maximum value count and a trigger state to the base
 * trace collection. Clone builds a new instance of the runtime type, deep-copies every contained
 * trace into it, and then copies the two scope settings. Equals requires base equality plus a
 * matching maximum count and trigger state.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope
{
    /// <summary>
    /// Common container for scope traces collection
    /// </summary>
    /// <typeparam name="T">Type of the traces</typeparam>
    /// <typeparam name="U">Type of the trace values</typeparam>
    public class TraceCollectionScopeBaseTzm<T, U> : TraceCollectionTzm<T, U>, ITraceCollectionScopeBaseTzm<T, U>
     where T : ITraceBase<U>
      where U : ITraceBaseValue
    {
        #region Members
        /// <summary>
        /// Written only through TrySetMaxNumberOfValues, which stores any int, including zero and
        /// negative values.
        /// </summary>
        private int _maxNumberOfValues;
        private TriggerStateTzm _triggerState;
        #endregion
        #region TraceCollectionTzm Members
        protected override ITraceCollectionTzm<T, U> CreateNew()
        {
            // Built as this instance's own type, so a clone of a derived collection keeps that type.
            return (ITraceCollectionTzm<T, U>)System.Activator.CreateInstance(GetType());
        }

        #endregion
        #region ITraceCollectionScopeBaseTzm<T,U> Members

        public int MaxNumberOfValues
        {
            get { return _maxNumberOfValues; }
        }
        public TriggerStateTzm Triggerstate
        {
            get { return _triggerState; }
            set { _triggerState = value; }
        }
        public void SetMaxNumberOfValues(int maxNumbersOfValues)
        {
            if (!TrySetMaxNumberOfValues(maxNumbersOfValues))
            {
                throw new System.ArgumentException(LastError);
            }
        }
        /// <summary>
        /// Stores every value and always returns true, so SetMaxNumberOfValues does not throw.
        /// </summary>
        public bool TrySetMaxNumberOfValues(int maxNumbersOfValues)
        {
            _maxNumberOfValues = maxNumbersOfValues;
            return true;
        }
        #endregion

        #region ICloneable Members

        public override object Clone()
        {
            // The cast is to the generic scope collection, so clones of any instantiation
            // are handled.
            var clone = base.Clone() as TraceCollectionScopeBaseTzm<T, U>;
            // A base clone that is not this generic scope type is passed back as null.
            if (clone == null)
            {
                return clone;
            }
            // Each trace is cloned on its own; if any clone is not a T, the whole result is null
            // and the traces already copied are discarded.
            foreach (T trace in Traces)
            {
                object newtrace = trace.Clone();
                if (!(newtrace is T))
                {
                    return null;
                }
                clone.AddTrace((T)newtrace);
            }
            // The scope settings are copied after the traces, so they hold the source's values in
            // the returned clone.
            clone.SetMaxNumberOfValues(_maxNumberOfValues);
            clone.Triggerstate = _triggerState;
            return clone;
        }

        #endregion

        #region IEquatable<ITraceContainer<T,U>>

        public override bool Equals(ITraceCollectionTzm<T, U> other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            // The other collection must also implement the scope interface; base equality alone is
            // not enough.
            var clone = other as ITraceCollectionScopeBaseTzm<T, U>;
            if (clone == null)
            {
                return false;
            }
            if (clone.MaxNumberOfValues != MaxNumberOfValues)
            {
                return false;
            }
            if (clone.Triggerstate != Triggerstate)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
