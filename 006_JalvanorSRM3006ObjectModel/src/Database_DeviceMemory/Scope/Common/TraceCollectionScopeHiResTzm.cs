/*
 * Gives the high-resolution scope traces a concrete collection type. All of its behaviour,
 * including the starting limit of 500 values and the trigger state, comes from
 * TraceCollectionScopeBaseTzm.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope
{
    namespace Common
    {
        public class TraceCollectionScopeHiResTzm :
            TraceCollectionScopeBaseTzm<ITraceScopeHiResTzm, ITraceScopeHiResValueTzm>,
            ITraceCollectionScopeHiResTzm
        {
        }
    }
}
