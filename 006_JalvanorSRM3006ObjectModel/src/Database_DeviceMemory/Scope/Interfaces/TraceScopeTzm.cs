/*
 * Declares the scope trace contract over scope trace values, plus a high-resolution variant that
 * also carries a settable unit.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces
{
    /// <summary>
    /// Interface describes a trace of scopeband
    /// </summary>
    public interface ITraceScopeTzm: ITraceBase<ITraceScopeValueTzm>
    { }

    public interface ITraceScopeHiResTzm : ITraceScopeTzm
    {
        SRMUnit TraceUnit { get; set; }
    }
}
