/*
 * A Command subclass built from a DisplayBrightnessLevel, using Command's defaults and validation.
 */
namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    class SetDisplayBrightnessCmd : Command
    {
        public SetDisplayBrightnessCmd(DisplayBrightnessLevel level)
        {
        }
    }
}
