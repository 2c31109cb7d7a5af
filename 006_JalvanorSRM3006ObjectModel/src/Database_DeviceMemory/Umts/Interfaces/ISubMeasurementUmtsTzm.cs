using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts.Interfaces
{
    /// <summary>
    /// Interface of UmtsTzm Measurement
    /// </summary>
    public interface ISubMeasurementUmtsTzm : ISubMeasurementTzm, ISetupUmtsTzm
    {
        /// <summary>
        /// General trace collection
        /// </summary>
        ITraceCollectionUmtsTzm TraceCollection { get; }
    }
}
