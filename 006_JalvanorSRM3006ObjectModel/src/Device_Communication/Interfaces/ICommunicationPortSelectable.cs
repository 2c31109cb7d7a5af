/*
 * Declares optional selection of a port by name, with a flag that tells whether the driver
 * supports it.
 */
namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces
{
    public interface ICommunicationPortSelectable
    {
        bool SupportsPortsSelection { get; }
        bool SelectPort(string portname);
        string SelectedPort { get; }
        string[] PortNames { get; }
    }
}
