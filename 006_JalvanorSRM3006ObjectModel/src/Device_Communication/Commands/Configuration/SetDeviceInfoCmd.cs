/*
 * A command that sets no transmit text and overrides no validation.
 */
namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    internal class SetDeviceInfoCmd : Command
    {
        public SetDeviceInfoCmd()
        {
        }
    }
}
