namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.ModelAccess;

    /// <summary>
    /// Gives access to a trace collection and converts a single trace of values into its float
    /// view.
    /// </summary>
    public interface ITraceCollectionAccess
    {
        ITraceVirtAsFloats getTraceAsFloats(ITraceAsValues aTrace);
        ITraceCollection TraceCollection { get; }
    }
}
