/*
 * Defines a command type that inherits all its behaviour from Command and declares nothing of its
 * own.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData
{
    internal class GetBatteryStateCmd : Command
    {
        public GetBatteryStateCmd()
        {
        }
    }
}
