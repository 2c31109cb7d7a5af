using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts.Interfaces
{
    /// <summary>
    /// Interface of TraceCollectionUmts
    /// </summary>
    public interface ITraceCollectionUmtsTzm : ITraceCollectionTzm<ITraceUmtsTzm, ITraceUmtsValueTzm>
    {
    }
}
