namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.ModelAccess;

    /// <summary>
    /// Narrows trace access to spectrum data: the collection is redeclared with its spectrum type,
    /// and a matching table view is added beside it.
    /// </summary>
    public interface ITraceCollectionAccessSpectrum : ITraceCollectionAccess
    {
        new ITraceVirtAsFloats getTraceAsFloats(ITraceAsValues aTrace);
        new ITraceCollectionSpectrum TraceCollection { get; }
        ITraceCollectionTableSpectrum TraceCollectionTable { get; }
    }
}
