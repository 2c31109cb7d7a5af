using System;

using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    /// <summary> Serves as basis for derived trace collection classes in case of scope value type is
    /// not known at compile time. </summary>
	/// <typeparam name="ITraceScopeSpecialized">Interface, derived from ITraceAsValues. This is one of the argument types for this method.</typeparam>
	/// <typeparam name="TraceScopeSpecialized">Derived from TraceAsValues. One of the argument types for this method.</typeparam>
	/// <typeparam name="ITraceCollectionScopeSpecializedTzm">Must refer to an interface that contains everything that is delivered when accessing the device memory's trace collection.</typeparam>
	/// <typeparam name="ITraceSpecializedTzm">Must refer to an interface of a device memory trace holding scope values.</typeparam>
    [Serializable]
	public abstract class TraceCollectionScopeBase <ITraceScopeSpecialized, TraceScopeSpecialized, ITraceCollectionScopeSpecializedTzm, ITraceSpecializedTzm> :
	    TraceCollection    <ITraceSpecializedTzm, ITraceScopeValueTzm>,
		ITraceCollectionScopeBase <ITraceScopeSpecialized>
		where ITraceScopeSpecialized : ITraceAsValues
		where TraceScopeSpecialized : TraceAsValues, ITraceScopeSpecialized
		where ITraceCollectionScopeSpecializedTzm : ITraceCollectionScopeBaseTzm <ITraceSpecializedTzm, ITraceScopeValueTzm>
        where ITraceSpecializedTzm : ITraceBase <ITraceScopeValueTzm>
	{
		/// <summary> Create a tracee corresponding to dedicated value types as defined in derived class. </summary>
		protected abstract ITraceScopeSpecialized CreateTrace(ITraceSpecializedTzm aTraceScopeTzm, int aMaxNumberOfValues);

        /// <summary> Serves the TraceCollectionScopeBase instance with values it
        /// needs. Therefore initialize the TraceCollectionParamsScope instance and pass it to 
        /// this constructor. </summary>
        public TraceCollectionScopeBase(ITraceCollectionParamsScope aTraceCollectionParamsScope)
			: base(aTraceCollectionParamsScope)
		{
		}

        /// <summary> Builds the collection from a device memory trace collection: the params take
        /// the value count limit and the trigger state, and CreateTrace makes each trace in stored
        /// order. </summary>
        public TraceCollectionScopeBase(ITraceCollectionScopeSpecializedTzm aTraceCollectionScopeTzm)
            : base(createTraceCollectionParamsScope(aTraceCollectionScopeTzm))
        {
            foreach (ITraceSpecializedTzm traceTzm in aTraceCollectionScopeTzm.Traces)
            {
                Add(CreateTrace(traceTzm, aTraceCollectionScopeTzm.MaxNumberOfValues));
            }
        }

        /// <summary> Hi-res collections get hi-res params, so the narrower property of the derived
        /// class can cast them. </summary>
        private static ITraceCollectionParamsScope createTraceCollectionParamsScope(ITraceCollectionScopeSpecializedTzm aTraceCollectionScopeTzm)
        {
            if (aTraceCollectionScopeTzm is ITraceCollectionScopeHiResTzm)
            {
                return new TraceCollectionParamsScopeHiRes(aTraceCollectionScopeTzm.MaxNumberOfValues, getTriggerState(aTraceCollectionScopeTzm));
            }
            return new TraceCollectionParamsScope(aTraceCollectionScopeTzm.MaxNumberOfValues, getTriggerState(aTraceCollectionScopeTzm));
        }

        /// <summary> Returns the requested trace </summary>
        public new ITraceScopeSpecialized GetTrace(TraceTypes aTraceType)
        {
            // A null result from the base lookup stays null. A stored trace that does not
            // implement the specialized interface throws InvalidCastException.
            return (ITraceScopeSpecialized) base.GetTrace(aTraceType);
        }

		/// <summary> For this class, the Tag value has a special structure.
		/// Returns read-only properties. </summary>
        public ITraceCollectionParamsScope TraceCollectionParamsScope
		{
			// The cast holds because the only constructor accepts an ITraceCollectionParamsScope
			// and passes it to the base.
			get { return (ITraceCollectionParamsScope)this._traceCollectionParams; }
		}

        /// <summary>
        /// This translates the device trigger state into the model's TriggerState. Any device value
        /// not listed here yields NO, the initial value.
        /// </summary>
        protected static TriggerState getTriggerState(ITraceCollectionScopeSpecializedTzm aTraceCollectionScopeTzm)
        {
            TriggerState result = TriggerState.NO;

            switch (aTraceCollectionScopeTzm.Triggerstate)
            {
                case TriggerStateTzm.ARMED:
                    result = TriggerState.ARMED;
                    break;
                case TriggerStateTzm.NO:
                    result = TriggerState.NO;
                    break;
                case TriggerStateTzm.STOPPED:
                    result = TriggerState.STOPPED;
                    break;
                case TriggerStateTzm.TRIGGERED:
                    result = TriggerState.TRIGGERED;
                    break;
                case TriggerStateTzm.WAIT_ARMING:
                    result = TriggerState.WAIT_ARMING;
                    break;
                case TriggerStateTzm.WAIT_HOLDOFF:
                    result = TriggerState.WAIT_HOLDOFF;
                    break;
                case TriggerStateTzm.WAIT_NEXT_TRIGGER:
                    result = TriggerState.WAIT_NEXT_TRIGGER;
                    break;
            }
            return result;
        }
	}
}
