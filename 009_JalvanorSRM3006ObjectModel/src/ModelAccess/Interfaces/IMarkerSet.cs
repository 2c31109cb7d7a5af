namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>
    /// Gives two trace markers, their delta marker, the active marker and whether A and B are
    /// coupled.
    /// </summary>
    public interface IMarkerSet
    {
        ITraceMarker A { get; }

        ITraceMarker B { get; }

        ITraceMarker ActiveMarker { get; set; }

        IDeltaMarker Delta { get; }

        bool AandBcoupled { get; }
    }
}
