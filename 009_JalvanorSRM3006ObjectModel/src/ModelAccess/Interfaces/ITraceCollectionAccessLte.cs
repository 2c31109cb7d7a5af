namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.ModelAccess;

    /// <summary>
    /// Narrows trace access to LTE data: the collection is redeclared with its LTE type, and a
    /// matching table view is added.
    /// </summary>
    public interface ITraceCollectionAccessLte : ITraceCollectionAccess
    {
        new ITraceVirtAsFloats getTraceAsFloats(ITraceAsValues aTrace);
        new ITraceCollectionLte TraceCollection { get; }
        ITraceCollectionTableLte TraceCollectionTable { get; }
    }
}
