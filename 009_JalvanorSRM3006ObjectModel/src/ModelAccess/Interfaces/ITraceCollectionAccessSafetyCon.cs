namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.ModelAccess;

    /// <summary>
    /// Narrows trace access to SafetyCon data: the collection is redeclared with its SafetyCon
    /// type, and a matching table view is added beside it.
    /// </summary>
    public interface ITraceCollectionAccessSafetyCon : ITraceCollectionAccess
    {
        new ITraceVirtAsFloats getTraceAsFloats(ITraceAsValues aTrace);
        new ITraceCollectionSafetyCon TraceCollection { get; }
        ITraceCollectionTableSafetyCon TraceCollectionTable { get; }
    }
}
