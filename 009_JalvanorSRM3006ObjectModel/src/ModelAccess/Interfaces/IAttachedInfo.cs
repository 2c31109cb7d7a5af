namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    using Jalvanor.SRM3006.ObjectModel.ModelExtensions.Interfaces;

    /// <summary>
    /// Groups the extras attached to a dataset: a note, a location description and images, each
    /// read-only.
    /// </summary>
    public interface IAttachedInfo
    {
        IAttachedNote Note { get; }

        ILocationDescription Location { get; }

        IAttachedImages Images { get; }
    }
}
