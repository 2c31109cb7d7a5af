using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope
{
    /// <summary>
    /// 1d trace for scope communication => extends database trace for scope
    /// </summary>
    public class TraceScopeSgramTzm : TraceBase<ITraceScopeValueTzm>, ITraceScopeSgramTzm
    {
        #region Constructor

        /// <summary>
        /// Constructor for 1D traces
        /// </summary>
        /// <param name="aTraceType">Set the trace type</param>
        public TraceScopeSgramTzm(Database_DeviceMemory.Common.Interfaces.TraceType aTraceType) : base(aTraceType)
        {
        }

        #endregion



        #region TraceBase Members

        /// <summary>
        /// Returns an empty trace of the same trace type; base-class operations that need a fresh
        /// instance of the concrete type call this.
        /// </summary>
        protected override Database_DeviceMemory.Common.Interfaces.ITraceBase<ITraceScopeValueTzm> CreateNew()
        {
            return new TraceScopeSgramTzm(Tracetype);
        }




        #endregion
    }

}
