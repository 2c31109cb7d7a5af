/*
 * Trace collection specialised to Lte traces and values, adding a read-only MaxTraces limit.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte.Interfaces
{
    public interface ITraceCollectionLteTzm : ITraceCollectionTzm<ITraceLteTzm, ITraceLteValueTzm>
    {
        int MaxTraces { get; }
    }
}
