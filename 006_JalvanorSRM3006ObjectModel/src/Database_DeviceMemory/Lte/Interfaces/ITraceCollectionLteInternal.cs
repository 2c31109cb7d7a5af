namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte.Interfaces
{
    /// <summary>
    /// Internal view of the LTE trace collection, used by Clone and Equals.
    /// </summary>
    internal interface ITraceCollectionLteInternal : ITraceCollectionLteTzm
    {
    }
}
