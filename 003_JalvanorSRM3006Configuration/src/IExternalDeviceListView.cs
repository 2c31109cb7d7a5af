namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// List view of the external devices of a library or configuration.
    /// </summary>
    public interface IExternalDeviceListView : ICategoryBaseListView
    {
    }
}
