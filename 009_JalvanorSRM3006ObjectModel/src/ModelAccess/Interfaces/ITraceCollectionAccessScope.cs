namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.ModelAccess;

    /// <summary>
    /// Narrows trace access to scope data: the collection is redeclared with its scope type, and a
    /// matching table view is added beside it.
    /// </summary>
    public interface ITraceCollectionAccessScope : ITraceCollectionAccess
    {
        new ITraceVirtAsFloats getTraceAsFloats(ITraceAsValues aTrace);
        new ITraceCollectionScope TraceCollection { get; }
        ITraceCollectionTableScope TraceCollectionTable { get; }
    }
}
