using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;


namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope
{
    /// <summary>
    /// Class represents trace of scope frequency
    /// </summary>
    public class TraceScopeTzm : TraceBase<ITraceScopeValueTzm>, ITraceScopeTzm
    {
        #region Fields
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the TraceScopeTzm class.
        /// </summary>
        /// <param name="traceType">trace type</param>
        /// <param name="overdriven">Value if trace is marked as overdriven</param>
        public TraceScopeTzm(TraceType traceType, bool overdriven)
            : base(traceType, overdriven)
        {
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Carries over trace type and overdriven flag; values are copied afterwards by Clone.
        /// </summary>
        protected override ITraceBase<ITraceScopeValueTzm> CreateNew()
        {
            return new TraceScopeTzm(Tracetype, Overdriven);
        }
        #endregion Methods
    }

    /// <summary>
    /// Class represents trace of scope frequency
    /// </summary>
    public class TraceScopeHiResTzm : TraceScopeTzm, ITraceScopeHiResTzm
    {
        #region Fields
        private SRMUnit _traceUnit;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the TraceScopeHiResTzm class.
        /// </summary>
        /// <param name="aTraceType">trace type</param>
        /// <param name="aOverdriven">Value if trace is marked as overdriven</param>
        /// <param name="aTraceUnit">Trace unit</param>
        public TraceScopeHiResTzm(TraceType aTraceType, bool aOverdriven, SRMUnit aTraceUnit)
            : base(aTraceType, aOverdriven)
        {
            _traceUnit = aTraceUnit;
        }
        #endregion Constructors

        #region Methods
        #region ITraceScopeTzm
        /// <summary>
        /// Passing TraceUnit keeps the unit in clones, which the base CreateNew would drop.
        /// </summary>
        protected override ITraceBase<ITraceScopeValueTzm> CreateNew()
        {
            return new TraceScopeHiResTzm(Tracetype, Overdriven, TraceUnit);
        }
        #endregion ITraceScopeTzm

        #region ITraceScopeHiResTzm
        /// <summary>
        /// TraceUnit is not part of Equals, so two traces with different units and the same values
        /// compare equal.
        /// </summary>
        public SRMUnit TraceUnit
        {
            get { return _traceUnit; }
            set { _traceUnit = value; }
        }
        #endregion ITraceScopeHiResTzm

        #endregion Methods
    }
}
