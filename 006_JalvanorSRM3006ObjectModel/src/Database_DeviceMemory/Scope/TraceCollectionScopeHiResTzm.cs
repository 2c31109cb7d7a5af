/*
 * Closes the scope collection base over high-resolution scope traces and scope values, and adds no
 * members of its own.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope
{
    public class TraceCollectionScopeHiResTzm : TraceCollectionScopeBaseTzm<ITraceScopeHiResTzm, ITraceScopeValueTzm>, ITraceCollectionScopeHiResTzm
    {
    }
}
