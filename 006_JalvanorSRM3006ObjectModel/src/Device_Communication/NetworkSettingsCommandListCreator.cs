/*
 * Builds the command list that reads the device's network settings into the objects passed in.
 * GetCommandList queues a remote-state read, a switch to remote on, and then reads of the full IP
 * configuration and of the IP server settings, in that order. Unlike the writing list, it adds no
 * command that switches remote off again.
 */
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.NetworkSettings.GetCommands;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.NetworkSettings.SetCommands;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Extras.NetworkSettings;
using Jalvanor.SRM3006.ObjectModel.Extras.NetworkSettings.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
    /// <summary>
    /// Command list creator for network settings
    /// </summary>
    public class NetworkSettingsCommandListCreator : CommandListCreatorBase
    {
        /// <summary>
        /// Standard constructor
        /// </summary>
        public NetworkSettingsCommandListCreator()
            : base()
        {
        }

        /// <summary>
        /// Build command list for reading network settings
        /// </summary>
        /// <param name="session"></param>
        /// <param name="aIpConfigAll"></param>
        /// <param name="aIpServerSettings"></param>
        /// <returns></returns>
        public ICommandList GetCommandList(Session session, IIpConfigAll aIpConfigAll, IIpServerSettings aIpServerSettings)
        {
            WriteBuildInfoRequestInfo(this);

            ICommandList returnCommands = new CommandList();
            // This read and the following set command both receive session.RemoteCmdDTO.
            returnCommands.Add(new GetRemoteCmd(session.RemoteCmdDTO));

            // Remote is set to On on the shared DTO while the list is being built, before any
            // command has been sent.
            session.RemoteCmdDTO.Remote = RemoteOnOff.On;
            returnCommands.Add(new SetRemoteCmd(session.RemoteCmdDTO));

            // Both read commands are constructed with the caller's own settings objects.
            returnCommands.Add(new GetIpConfigAllCmd(aIpConfigAll));
            returnCommands.Add(new GetIpServerSettingsCmd(aIpServerSettings));

            return returnCommands;
        }
    }
}
