namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces
{
    /// <summary>
    /// Scope collection of high-resolution scope traces
    /// </summary>
    public interface ITraceCollectionScopeHiResTzm : ITraceCollectionScopeBaseTzm<ITraceScopeHiResTzm, ITraceScopeValueTzm>
    {
    }
}
