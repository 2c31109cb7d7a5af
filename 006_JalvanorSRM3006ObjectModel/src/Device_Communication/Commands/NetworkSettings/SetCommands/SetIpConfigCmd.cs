namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.NetworkSettings.SetCommands
{
    using System;
    using Jalvanor.SRM3006.ObjectModel.Extras.NetworkSettings.Interfaces;

    /// <summary>
    /// The set ip configuration command.
    /// </summary>
    public class SetIpConfigCmd : Command
    {
        private IIpConfig _ipConfig;

        /// <summary>
        ///   Initializes a new instance of the <see cref="SetIpConfigCmd"/> class.
        /// </summary>
        /// <param name="aIpConfig">
        ///   The IP configuration.
        /// </param>
        /// <exception cref="ArgumentException">
        /// When a null argument is send to the function
        /// </exception>
        public SetIpConfigCmd(IIpConfig aIpConfig)
            : base(aIpConfig)
        {
            if (aIpConfig == null)
            {
                throw new ArgumentException();
            }

            this._ipConfig = aIpConfig;
            // The DHCP flag is sent as TRUE or FALSE in upper case, and the addresses are sent
            // inside double quotes with no escaping of their text.
            this.Tx = "IP_CONFIG " + this._ipConfig.Dhcp.ToString().ToUpper() + ",\"" + this._ipConfig.IpAddress + "\",\"" + this._ipConfig.SubnetMask + "\",\"" + this._ipConfig.Gateway + "\"" + this.EndOfCommand;
        }
    }
}
