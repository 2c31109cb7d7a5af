namespace Jalvanor.SRM3006.Configuration.Views
{
    /// <summary>
    /// List view of the antennas of a library or configuration.
    /// </summary>
    public interface IAntennaListView : ICategoryBaseListView
    {
    }
}
