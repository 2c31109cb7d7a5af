namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.ModelAccess;

    /// <summary>
    /// Narrows trace access to high resolution scope data: the collection is redeclared with its
    /// ScopeHiRes type, and a matching table view is added.
    /// </summary>
    public interface ITraceCollectionAccessScopeHiRes : ITraceCollectionAccess
    {
        new ITraceVirtAsFloats getTraceAsFloats(ITraceAsValues aTrace);
        new ITraceCollectionScopeHiRes TraceCollection { get; }
        ITraceCollectionTableScopeHiRes TraceCollectionTable { get; }
    }
}
