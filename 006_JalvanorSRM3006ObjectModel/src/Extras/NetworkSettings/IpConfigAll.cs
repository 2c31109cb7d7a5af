/*
 * Holds one set of a network adapter's settings: hostname, adapter, MAC address, DHCP mode, IP
 * address, subnet mask and gateway. Set writes all seven values together, and get-only properties
 * read them back.
 */
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Extras.NetworkSettings.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Extras.NetworkSettings
{
    public class IpConfigAll : ItemBase, IIpConfigAll
    {
        #region IIpConfigAll Members

        /// <summary>
        /// Replaces all seven values at once and stores them as given, with no validation. Before
        /// the first call, the properties return default values.
        /// </summary>
        public void Set(string aHostname, string aAdapter, string aMacAddress, DHCP aDhcp, string aIpAddress, string aSubnetMask, string aGateway)
        {
            _hostname = aHostname;
            _adapter = aAdapter;
            _macAddress = aMacAddress;
            _dhcp = aDhcp;
            _ipAddress = aIpAddress;
            _subnetMask = aSubnetMask;
            _gateway = aGateway;
        }

        public string Hostname
        {
            get { return _hostname; }
        }
        public string Adapter
        {
            get { return _adapter; }
        }
        public string MacAddress
        {
            get { return _macAddress; }
        }
        public DHCP Dhcp
        {
            get { return _dhcp; }
        }
        public string IpAddress
        {
            get { return _ipAddress; }
        }
        public string SubnetMask
        {
            get { return _subnetMask; }
        }
        public string Gateway
        {
            get { return _gateway; }
        }

        #endregion

        private string _hostname;
        private string _adapter;
        private string _macAddress;
        private DHCP _dhcp;
        private string _ipAddress;
        private string _subnetMask;
        private string _gateway;
    }
}
