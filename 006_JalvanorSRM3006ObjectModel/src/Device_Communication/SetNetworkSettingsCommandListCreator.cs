/*
 * Builds the command list that writes network settings to the device. After a remote-state read
 * and a switch to remote on, it queues writes of the IP configuration and the IP server settings,
 * then a renew command, and finally a remote-off command. The closing command uses a new
 * RemoteCmdDTO, so session.RemoteCmdDTO keeps Remote set to On.
 */
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.NetworkSettings.SetCommands;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Extras.NetworkSettings.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
    /// <summary>
    /// Command list creator for writing network settings
    /// </summary>
    public class SetNetworkSettingsCommandListCreator : CommandListCreatorBase
    {
        /// <summary>
        /// Standard constructor
        /// </summary>
        public SetNetworkSettingsCommandListCreator()
            : base()
        {
        }

        /// <summary>
        /// Build command list for writing network settings
        /// </summary>
        /// <param name="session"></param>
        /// <param name="aIpConfigAll"></param>
        /// <param name="aIpServerSettings"></param>
        /// <returns></returns>
        public ICommandList GetCommandList(Session session, IIpConfigAll aIpConfigAll, IIpServerSettings aIpServerSettings)
        {
            WriteBuildInfoRequestInfo(this);

            ICommandList returnCommands = new CommandList();
            returnCommands.Add(new GetRemoteCmd(session.RemoteCmdDTO));

            // Changes the session's shared DTO during list construction; the same object was just
            // handed to GetRemoteCmd.
            session.RemoteCmdDTO.Remote = RemoteOnOff.On;
            returnCommands.Add(new SetRemoteCmd(session.RemoteCmdDTO));

            returnCommands.Add(new SetIpConfigCmd(aIpConfigAll));
            returnCommands.Add(new SetIpServerSettingsCmd(aIpServerSettings));
            // Queued after both settings writes.
            returnCommands.Add(new SetIpConfigRenewCmd());
            // Uses a fresh DTO set to Off rather than the session's DTO.
            returnCommands.Add(new SetRemoteCmd(new RemoteCmdDTO(RemoteOnOff.Off)));

            return returnCommands;
        }
    }
}
