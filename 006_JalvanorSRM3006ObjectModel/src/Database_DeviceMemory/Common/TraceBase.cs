using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Helper;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common
{
    /// <summary>
    /// Base class for a trace.
    /// </summary>
    /// <example>
    /// Scopefrequency ist a trace. All trace-values of scopefrequency have to reference to the actual scopefrequency
    /// </example>
    /// <typeparam name="U">Type of trace values</typeparam>
    public abstract class TraceBase<U> : ItemTryParseBase, ITraceBase<U> where U : class, ITraceBaseValue
    {
        #region Fields
        /// <summary>
        /// Trace type
        /// </summary>
        private readonly TraceType _traceType;
        /// <summary>
        /// defines, if trace is overdriven
        /// </summary>
        private readonly bool _overdriven;
        /// <summary>
        /// List of trace values (specified by child)
        /// </summary>
        private readonly List<U> _traceValues;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the TraceBase class.
        /// </summary>
        /// <param name="aTraceType">Type of trace</param>
        /// <param name="overdriven">Value if trace is overdriven</param>
        protected TraceBase(TraceType aTraceType, bool overdriven)
            : this(aTraceType)
        {
            // Chains to the one-argument constructor first, so the value list exists before the
            // overdriven flag is set.
            _overdriven = overdriven;
        }

        /// <summary>
        /// Initializes a new instance of the TraceBase class.
        /// </summary>
        /// <param name="aTraceType">Type of trace</param>
        protected TraceBase(TraceType aTraceType)
        {
            _traceType = aTraceType;
            _traceValues = new List<U>();
        }
        #endregion Constructors

        #region Methods
        #region ITraceBase
        /// <summary>
        /// Gets trace type
        /// </summary>
        public TraceType Tracetype
        {
            get { return _traceType; }
        }
        /// <summary>
        /// Gets value, if trace is marked as overdriven
        /// </summary>
        public bool Overdriven
        {
            get { return _overdriven; }
        }
        /// <summary>
        /// Gets list of trace values
        /// </summary>
        public List<U> TraceValues
        {
            // The live list is handed out, so callers can change it without going through
            // TryAddValues.
            get { return _traceValues; }
        }
        /// <summary>
        /// Adds trace values to exiting list of trace values
        /// </summary>
        /// <param name="values">values</param>
        public void AddValues(IEnumerable<U> values)
        {
            // Turns the failure of TryAddValues into an ArgumentException carrying LastError; a
            // null argument gives the localized null-item message.
            if (!TryAddValues(values))
            { throw new ArgumentException(LastError); }
        }
        /// <summary>
        /// Adds trace values to existing list of trace values
        /// </summary>
        /// <param name="values">values</param>
        /// <returns>true: sucess. false: otherwise</returns>
        public bool TryAddValues(IEnumerable<U> values)
        {
            // A null sequence sets LastError and adds nothing; an empty sequence succeeds and adds
            // nothing.
            if (values == null)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_NullItem");
                return false;
            }
            try
            {
                // Values are added one by one, so an exception partway leaves the earlier ones in
                // the list, and LastError is not set on that path.
                foreach (var traceValue in values)
                {
                    _traceValues.Add(traceValue);
                }
                return true;
            }
            catch (Exception)
            { return false; }
        }
        /// <summary>
        /// Adds one trace value to exiting list of trace values
        /// </summary>
        /// <param name="value">value</param>
        /// <returns>true: sucess. false: otherwise</returns>
        public bool TryAddValue(U value)
        {
            try
            {
                _traceValues.Add(value);
                return true;
            }
            catch (Exception)
            { return false; }
        }
        #region ICloneable
        public virtual object Clone()
        {
            // CreateNew supplies an empty trace with the same type and overdriven flag; each value
            // is then cloned so the copy shares no value objects.
            var newTraceBase = CreateNew();
            var newTraceValues = new List<U>();

            foreach (var item in _traceValues)
            {
                // If a value's clone is not a U, the "as" cast yields null and that null is added
                // in its place.
                var traceValue = item.Clone() as U;
                newTraceValues.Add(traceValue);
            }
            newTraceBase.AddValues(newTraceValues);
            return newTraceBase;
        }
        #endregion ICloneable
		#region IEquatable
        public virtual bool Equals(ITraceBase<U> other)
        {
            if (other == null) return false;
            if (other.Overdriven != Overdriven) return false;
            if (other.Tracetype != Tracetype)
                return false;
            if (other.TraceValues.Count != TraceValues.Count)
                return false;
            // Values are compared pairwise by index, so the same values in a different order are
            // not equal.
            for (var idx = 0; idx < TraceValues.Count; idx++)
            {
                var traceValue = other.TraceValues[idx] as ITraceBaseValue;
                if (!traceValue.Equals(TraceValues[idx]))
                    return false;
            }
            return true;
        }
		#endregion IEquatable
        #region IMaxCapacity
        /// <summary>
        /// Sets max capacity (negative value for no limitation)
        /// </summary>
        /// <param name="capacity"></param>
        public void SetMaxCapacity(Int32 capacity)
        {
            MaxCapacityHelper.SetMaxCapacity(TraceValues, capacity);
        }
        #endregion IMaxCapacity
        /// <summary>
        /// Each subclass returns an empty instance of its own type for Clone to fill.
        /// </summary>
        protected abstract ITraceBase<U> CreateNew();

        #endregion ITraceBase
        #endregion Methods
    }
}
