namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// List view of the cables of a library or configuration.
    /// </summary>
    public interface ICableListView : ICategoryBaseListView
    {
    }
}
