namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.ModelAccess;

    /// <summary>
    /// Narrows trace access to safety data: the collection is redeclared with its safety type, and
    /// a matching table view is added beside it.
    /// </summary>
    public interface ITraceCollectionAccessSafety : ITraceCollectionAccess
    {
        new ITraceVirtAsFloats getTraceAsFloats(ITraceAsValues aTrace);
        new ITraceCollectionSafety TraceCollection { get; }
        ITraceCollectionTableSafety TraceCollectionTable { get; }
    }
}
