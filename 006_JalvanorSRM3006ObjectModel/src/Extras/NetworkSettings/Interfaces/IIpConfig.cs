/*
 * Declares read-only network settings (DHCP mode, address, subnet mask, gateway) and small enums
 * for DHCP, socket mode and server type. DHCP.On is 0 and so is the default.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Extras.NetworkSettings.Interfaces
{
    public enum IpServerType
    {
        Remote
    }

    public enum DHCP
    {
        On,
        Off
    }

    public enum SocketMode
    {
        Dyn,
        Stat
    }

    public interface IIpConfig : IItemBase
    {
        DHCP Dhcp { get; }
        string IpAddress { get; }
        string SubnetMask { get; }
        string Gateway { get; }
    }
}
