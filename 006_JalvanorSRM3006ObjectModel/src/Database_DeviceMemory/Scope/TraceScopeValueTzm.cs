/*
 * Provides the concrete float trace value for scope traces. It clones itself by copying its stored
 * value. It also requires the other side of an equality check to be a scope trace value.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope
{
    public class TraceScopeValueTzm : TraceBaseValueTzm, ITraceScopeValueTzm
    {        
        #region ##### constructor #####
        public TraceScopeValueTzm(float traceValue)
            : base(traceValue)
        {
        }
        #endregion construcor
        #region ##### interface implementation ITraceBaseValue #####

        /// <summary>
        /// Copies the stored value into a new instance, which the base Clone then returns.
        /// </summary>
        protected override ITraceBaseValue CreateNew()
        {
            return new TraceScopeValueTzm(TraceBaseValue);
        }
        #endregion
        #region ##### interface implementation IEquatable #####

        public override bool Equals(ITraceBaseValue other)
        {
            // The value match comes from the base comparison.
            if (!base.Equals(other))
                return false;

            // Rejects a trace value of another kind even when the floats match; for example, 1.5
            // against a non-scope value of 1.5 gives false.
            var o = other as ITraceScopeValueTzm;
            if (o == null)
                return false;
            return true;
        }

        #endregion
    }
}
