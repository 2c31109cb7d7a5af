/*
 * Declares the scope trace collection contracts: a generic base that adds a value limit and a
 * trigger state to ITraceCollectionTzm, the plain scope collection built on it, and the
 * spectrogram collection.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces
{
    public interface ITraceCollectionScopeBaseTzm<T, U> :
        ITraceCollectionTzm<T, U>
        where T : ITraceBase<U>
        where U : ITraceBaseValue
    {
        int MaxNumberOfValues
        {
            get;
        }

        /// <summary>
        /// Paired setters, where the Try form reports success as a bool.
        /// </summary>
        void SetMaxNumberOfValues(int maxNumbersOfValues);

        bool TrySetMaxNumberOfValues(int maxNumbersOfValues);

        TriggerStateTzm Triggerstate
        {
            get;
            set;
        }

    }

    public interface ITraceCollectionScopeTzm : ITraceCollectionScopeBaseTzm<ITraceScopeTzm, ITraceScopeValueTzm>
    { }

    /// <summary>
    /// The spectrogram contract does not derive from ITraceCollectionScopeBaseTzm. It repeats
    /// MaxNumberOfValues and its setters itself and has no Triggerstate.
    /// </summary>
    public interface ITraceCollectionScopeSgramTzm :
            ITraceCollectionTzm<ITraceScopeSgramTzm, ITraceScopeValueTzm>,
            IMaxCapacity
    {
        Int32 MaxTraces
        {
            get;
        }
        Boolean Overdriven
        {
            get;
        }
        TraceType TraceType
        {
            get;
        }

        int MaxNumberOfValues
        {
            get;
        }

        void SetMaxNumberOfValues(int maxNumbersOfValues);

        bool TrySetMaxNumberOfValues(int maxNumbersOfValues);
    }
}
