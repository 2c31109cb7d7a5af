/*
 * Wraps one float trace value as an LTE value, reusing the base value type for storage and
 * comparison and adding only a type check on equality.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte
{
    public class TraceLteValueTzm : TraceBaseValueTzm, Interfaces.ITraceLteValueTzm
    {
        #region Fields

        #endregion Fields

        #region Constructors
        public TraceLteValueTzm(float traceValue)
            : base(traceValue)
        {
        }
        #endregion Constructors

        #region Methods
        #region TraceBaseValueTzm
        /// <summary>
        /// Builds a fresh instance with the same TraceBaseValue, so the copy keeps the concrete LTE
        /// type.
        /// </summary>
        protected override ITraceBaseValue CreateNew()
        {
            return new TraceLteValueTzm(TraceBaseValue);
        }
        #endregion TraceBaseValueTzm

        #region IEquatable
        /// <summary>
        /// Values are equal only if they pass the base comparison and also implement
        /// ITraceLteValueTzm, so another value type holding the same number is unequal.
        /// </summary>
        public override bool Equals(ITraceBaseValue other)
        {
            if (!base.Equals(other)) return false;
            var otherLteValue = other as Interfaces.ITraceLteValueTzm;
            if (otherLteValue == null) return false;
            return true;
        } 
	    #endregion IEquatable

        #endregion Methods
    }
}
