/*
 * Builds the request for the device's full IP configuration, and in validate parses the reply into
 * the IIpConfigAll given to the constructor. The reply must have eight fields, the last being "0".
 * Address fields are normalized through IPAddress.Parse, and any parse exception or unknown DHCP
 * value rejects the reply. The target object is written only after every field has parsed, so a
 * rejected reply leaves it unchanged.
 */
using System;
using System.Net;
using Jalvanor.SRM3006.ObjectModel.Extras.NetworkSettings.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.NetworkSettings.GetCommands
{
    internal class GetIpConfigAllCmd : Command
    {
        private IIpConfigAll _ipConfigAll;

        public GetIpConfigAllCmd(IIpConfigAll aIpConfigAll)
            : base(aIpConfigAll)
        {
            // The base constructor has already run with the argument by this point. A null target
            // then throws an ArgumentException without a message.
            if (aIpConfigAll == null)
            {
                throw new ArgumentException();
            }
            _ipConfigAll = aIpConfigAll;

            this.Tx = "IP_CONFIG_ALL?" + EndOfCommand;
        }

        public override bool validate()
        {
            bool success = base.validate();

            // Not successful at base class.
            if (success == false)
            {
                return false;
            }

            // Check combination.
            if (Fields.Length != 8)
            {
                // Field order is MAC, host name, domain name, DHCP, IP address, subnet mask,
                // gateway and error code.
                return false;
            }

            //Check error code.
            if (Fields[7] != "0")
            {
                return false;
            }

            // Init local parse values.
            string macAddress = string.Empty;
            string hostname = string.Empty;
            string domainname = string.Empty;
            string ipaddress = string.Empty;
            string subnetmask = string.Empty;
            string standardgateway = string.Empty;
            DHCP onoff = DHCP.Off;

            // Try parse fields.
            try
            {
                // All fields may be empty.
                macAddress = Fields[0];
                hostname = Fields[1];
                domainname = Fields[2];

                // Only DHCP on/off and therefore the other fields are required.
                switch (Fields[3].ToUpper())
                {
                    case "ON":
                        onoff = DHCP.On;
                        break;

                    case "OFF":
                        onoff = DHCP.Off;
                        break;

                    default:
                        return false;
                }

                // IP address and subnet mask are required. An empty field makes IPAddress.Parse
                // throw, and the catch turns that into false.
                ipaddress = IPAddress.Parse(Fields[4]).ToString();
                subnetmask = IPAddress.Parse(Fields[5]).ToString();
                // Only the gateway may be empty, in which case it stays an empty string.
                if (Fields[6] != string.Empty)
                {
                    standardgateway = IPAddress.Parse(Fields[6]).ToString();
                }
            }

            catch
            {
                // Any exception means parse error.
                return false;
            }

            // If no exception then success.
            this._ipConfigAll.Set(hostname, domainname, macAddress, onoff, ipaddress, subnetmask, standardgateway);
            return true;
        }
        
    }
}
