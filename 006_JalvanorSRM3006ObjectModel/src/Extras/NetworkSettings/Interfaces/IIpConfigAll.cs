/*
 * Extends the basic IP settings with hostname, adapter and MAC address. All values are read-only
 * and are written together through Set.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Extras.NetworkSettings.Interfaces
{
    public interface IIpConfigAll : IIpConfig, IItemBase
    {
        void Set(string aHostname, string aAdapter, string aMacAddress, DHCP aDhcp, string aIpAddress, string aSubnetMask, string aGateway);

        string Hostname { get; }
        string Adapter { get; }
        string MacAddress { get; }
    }
}
