/*
 * A command subclass that declares only an empty constructor.
 */
namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    class GetMRSearchOnSetupRecallCmd : Command
    {
        public GetMRSearchOnSetupRecallCmd()
        {
        }
    }
}
