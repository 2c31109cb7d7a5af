/*
 * Holds one float trace value that is fixed when the object is built and exposes it through the
 * generic accessor. Equality compares that value, and cloning is handed to a factory each subclass
 * must supply. Subclasses therefore decide both what a copy looks like and any extra type checks
 * in Equals.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common
{
    public abstract class TraceBaseValueTzm : TraceBaseValueGeneric<float>, ITraceBaseValue
    {        
        private readonly float _traceValue;
        #region ##### constructor #####
        internal TraceBaseValueTzm(float traceValue)
        {
            _traceValue = traceValue;
        }
        #endregion construcor
		#region ##### interface implementation Cloneable #####
		protected  abstract ITraceBaseValue CreateNew();
		#endregion        
        #region ##### interface implementation ITraceBaseValueGeneric<float> #####
		public override float TraceBaseValue
		{
			get { return _traceValue; }
		} 
		#endregion
        #region #####  interface implementation ICloneable #####

        /// <summary>
        /// The base class copies nothing itself: the result is whatever CreateNew builds, so a
        /// subclass must carry the stored value over there.
        /// </summary>
        public object Clone()
        {
            var clone = CreateNew();
            return clone;
        }
        #endregion

        #region ##### interface implementation IEquatable #####

        /// <summary>
        /// Compares only the stored floats with exact inequality, so 1.0f and 1.0000001f differ and
        /// a NaN value never equals anything, itself included. The runtime type of other is not
        /// checked here; subclasses add that check.
        /// </summary>
        public virtual bool Equals(ITraceBaseValue other)
        {
            if (other.TraceBaseValue != TraceBaseValue)
                return false;
            return true;
        }

        #endregion
    }

    /// <summary>
    /// Only restates the interface property as abstract, leaving storage of the value to the
    /// subclass.
    /// </summary>
    public abstract class TraceBaseValueGeneric<Y> : ITraceBaseValueGeneric<Y>
    {
        public abstract Y TraceBaseValue { get; }        
    }
}
