using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces
{
    /// <summary>
    /// HiResTrace
    /// </summary>
    public interface ITraceScopeHiResTzm : ITraceScopeTzm
    {
        /// <summary>
        /// Trace unit (see SRM Unit Inconsistency)
        /// </summary>
        SRMUnit TraceUnit { get; set; }
    }
}
