namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.ModelAccess;

    /// <summary>
    /// Narrows trace access to level recorder data by redeclaring the collection with its level
    /// recorder type and adding a matching table view.
    /// </summary>
    public interface ITraceCollectionAccessLevelRecorder : ITraceCollectionAccess
    {
        new ITraceVirtAsFloats getTraceAsFloats(ITraceAsValues aTrace);
        new ITraceCollectionLevelRecorder TraceCollection { get; }
        ITraceCollectionTableLevelRecorder TraceCollectionTable { get; }
    }
}
