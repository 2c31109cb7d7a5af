/*
 * Declares read-only IP server settings (type, port, client count, socket mode and timeout) that
 * change only together through Set.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Extras.NetworkSettings.Interfaces
{
   public interface IIpServerSettings : IItemBase
    {
        /// <summary>
        /// The aClient argument backs the Clients property.
        /// </summary>
        void Set(IpServerType aType, uint aPortNumber, uint aClient, SocketMode aSocketMode, uint aSocketTimeout);

        IpServerType Type { get; }
           uint PortNumber { get;}
           uint Clients { get; }
           SocketMode SocketMode { get; }
           uint SocketTimeout { get; }
    }
}
