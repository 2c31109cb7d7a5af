namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// List view of the setups of a library or configuration.
    /// </summary>
    public interface ISetupListView : ICategoryBaseListView
    {
    }
}
