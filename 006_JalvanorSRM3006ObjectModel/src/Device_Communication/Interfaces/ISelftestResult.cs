namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces
{
    /// <summary>
    /// Result of a device self-test, one text line per entry.
    /// </summary>
    public interface ISelftestResult
    {
    }
}
