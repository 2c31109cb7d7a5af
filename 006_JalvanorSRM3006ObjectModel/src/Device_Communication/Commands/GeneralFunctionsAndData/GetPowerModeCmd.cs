/*
 * Declares a device command that adds nothing to its Command base, because its constructor only
 * calls the base constructor and sets no transmit text of its own.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData
{
    internal class GetPowerModeCmd : Command
    {
        public GetPowerModeCmd()
            : base()
        { }
    }
}
