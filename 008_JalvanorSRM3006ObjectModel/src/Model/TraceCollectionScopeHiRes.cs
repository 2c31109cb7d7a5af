/*
 * Specializes the generic scope trace collection for high-resolution traces, built either from
 * collection parameters or from a Tzm collection object, both passed straight to the base.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [System.Serializable]
    public class TraceCollectionScopeHiRes : TraceCollectionScopeBase<ITraceScopeHiRes, TraceScopeHiRes, ITraceCollectionScopeHiResTzm, ITraceScopeHiResTzm>, ITraceCollectionScopeHiRes
    {
        public TraceCollectionScopeHiRes
            (ITraceCollectionParamsScopeHiRes aTraceCollectionParamsScopeHiRes)
            : base(aTraceCollectionParamsScopeHiRes)
        {
        }

        public TraceCollectionScopeHiRes
            (ITraceCollectionScopeHiResTzm aTraceCollectionScopeHiResTzm)
            : base(aTraceCollectionScopeHiResTzm)
        {
        }

        #region Members of TraceCollectionScopeBase

        /// <summary>
        /// Hides the base property with a narrower return type by casting the base value, which
        /// requires the base to hold high-resolution parameters.
        /// </summary>
        public new ITraceCollectionParamsScopeHiRes TraceCollectionParamsScope
        {
            get { return (ITraceCollectionParamsScopeHiRes)base.TraceCollectionParamsScope; }
        }

        /// <summary>
        /// Supplies the concrete trace type: each Tzm trace becomes a TraceScopeHiRes with the
        /// given maximum number of values.
        /// </summary>
        protected override ITraceScopeHiRes CreateTrace(ITraceScopeHiResTzm aTraceScopeTzm, int aMaxNumberOfValues)
        {
            return new TraceScopeHiRes(aTraceScopeTzm, aMaxNumberOfValues);
        }

        #endregion
    }
}
