namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// List view of the service tables of a library or configuration.
    /// </summary>
    public interface IServiceListView : ICategoryBaseListView
    {
    }
}
