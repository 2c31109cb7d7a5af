/*
 * A Command subclass built from a RemoteInterfaces value, using Command's defaults and validation.
 */
namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    class SetRemoteInterfaceCmd : Command
    {
        internal SetRemoteInterfaceCmd(RemoteInterfaces remoteInterface)
        {
        }
    }
}
