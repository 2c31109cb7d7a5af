using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope
{
    /// <summary>
    /// Class to manage trace collection for scope traces.
    /// </summary>
    public class TraceCollectionScopeAlritra :
        TraceCollectionScopeBaseAlritra<ITraceScopeAlritra, ITraceScopeValueAlritra>,
        ITraceCollectionScopeAlritra
    {
    }
}
