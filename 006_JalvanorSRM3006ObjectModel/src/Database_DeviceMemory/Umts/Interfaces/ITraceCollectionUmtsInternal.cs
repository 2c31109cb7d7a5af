namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts.Interfaces
{
    /// <summary>
    /// Internal view of the UMTS trace collection, used by Clone and Equals.
    /// </summary>
    internal interface ITraceCollectionUmtsInternal : ITraceCollectionUmtsTzm
    {
    }
}
