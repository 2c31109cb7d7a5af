/*
 * Adds a value limit and a trigger state to the generic trace collection for every scope trace
 * kind that derives from it.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Catch;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope
{
    namespace Common
    {
        public class TraceCollectionScopeBaseTzm<T, U>
            : TraceCollectionTzm<T, U>, ITraceCollectionScopeBaseTzm<T, U>
            where T : ITraceBase<U>
            where U : ITraceBaseValue
        {
            /// <summary>
            /// MaxNumberOfValues is 500 for a new collection until one of the setters below changes
            /// it.
            /// </summary>
            protected int m_MaxNumberOfValues = 500;
            public int MaxNumberOfValues
            {
                get
                {
                    return m_MaxNumberOfValues;
                }
            }

            /// <summary>
            /// Runs the assignment through CatchSafe.TryCatch and discards that call's result.
            /// </summary>
            public void SetMaxNumberOfValues(int maxNumbersOfValues)
            {
                CatchSafe.TryCatch(() => m_MaxNumberOfValues = maxNumbersOfValues);
            }

            public bool TrySetMaxNumberOfValues(int maxNumbersOfValues)
            {
                // Passes the limit as the boxed argument, which the lambda unboxes to int, and
                // returns the result of CatchSafe.TryCatch.
                return CatchSafe.TryCatch((o) => m_MaxNumberOfValues = (int)o, maxNumbersOfValues);
            }

            protected TriggerStateTzm m_Triggerstate;
            public TriggerStateTzm Triggerstate
            {
                get { return m_Triggerstate; }
                set { m_Triggerstate = value; }
            }
        }
    }
}
