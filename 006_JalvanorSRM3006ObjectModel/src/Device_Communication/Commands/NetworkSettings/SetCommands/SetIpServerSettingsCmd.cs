/*
 * Builds one IP_SERVER set command from an IIpServerSettings object. Type, port number, clients,
 * socket mode and socket timeout are joined with commas in that order, and the type and socket
 * mode text are upper-cased.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Extras.NetworkSettings.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.NetworkSettings.SetCommands
{
    public class SetIpServerSettingsCmd : Command
    {
        #region Fields

        private IIpServerSettings _ipServerSettings;

        #endregion

        #region Public Methods

        public SetIpServerSettingsCmd(IIpServerSettings aIpServerSettings)
            : base()
        {
            if (null == aIpServerSettings)
            {
                throw new ArgumentException();
            }

            _ipServerSettings = aIpServerSettings;

            // Tx is composed only once, here, so changes made to the settings object later do not
            // reach the command text.
            Tx = "IP_SERVER " + _ipServerSettings.Type.ToString().ToUpper() + "," + _ipServerSettings.PortNumber + "," + _ipServerSettings.Clients + "," +
                    _ipServerSettings.SocketMode.ToString().ToUpper() + "," + _ipServerSettings.SocketTimeout + EndOfCommand;
        }

        #endregion
    }
}
