namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.ModelAccess;

    /// <summary>
    /// Narrows trace access to UMTS data: the collection is redeclared with its UMTS type, and a
    /// matching table view is added beside it.
    /// </summary>
    public interface ITraceCollectionAccessUmts : ITraceCollectionAccess
    {
        new ITraceVirtAsFloats getTraceAsFloats(ITraceAsValues aTrace);
        new ITraceCollectionUmts TraceCollection { get; }
        ITraceCollectionTableUmts TraceCollectionTable { get; }
    }
}
