using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope
{
    /// <summary>
    /// Scope trace collection
    /// </summary>
    public class TraceCollectionScopeTzm :
        TraceCollectionScopeBaseTzm<ITraceScopeTzm, ITraceScopeValueTzm>,
        ITraceCollectionScopeTzm
    {
    }
}
