using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Extras.NetworkSettings.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Extras.NetworkSettings
{
    /// <summary>
    /// Holds one IP server configuration; values change only through Set, the properties are
    /// read-only.
    /// </summary>
    public class IpServerSettings : ItemBase, IIpServerSettings
    {
        private IpServerType _type;

        private uint _portNumber;

        private uint _clients;

        private Interfaces.SocketMode _socketMode;

        private uint _socketTimeout;

        /// <summary>
        /// Replaces all five values at once and does no range or consistency checks, so any port,
        /// client count or timeout is accepted as given.
        /// </summary>
        public void Set(IpServerType aType, uint aPortNumber, uint aClients, Interfaces.SocketMode aSocketMode, uint aSocketTimeout)
        {
            _type = aType;
            _portNumber = aPortNumber;
            _clients = aClients;
            _socketMode = aSocketMode;
            _socketTimeout = aSocketTimeout;
        }

        /// <summary>
        /// gibt den Typ des IP-Servers zurück. 
        /// </summary>
        public IpServerType Type
        {
            get { return _type; }
        }
        /// <summary>
        /// gibt die Portnummer des IP-Servers zurück. 
        /// </summary>
        public uint PortNumber
        {
            get { return _portNumber; }
        }

        /// <summary>
        /// gibt die Anzahl der Clients des IP-Servers zurück. 
        /// </summary>
        public uint Clients
        {
            get { return _clients; }
        }
        /// <summary>
        /// gibt den Sockt-Modus des IP-Servers zurück.
        /// </summary>
        public Interfaces.SocketMode SocketMode
        {
            get { return _socketMode; }
        }

        /// <summary>
        /// gibt die Soket-Time des IP-Servers zurück.
        /// </summary>
        public uint SocketTimeout
        {
            get { return _socketTimeout; }
        }
    }
}
