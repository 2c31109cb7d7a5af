/*
 * Command with only a parameterless constructor, setting no command text or reply checks of its
 * own.
 */
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData
{
    internal class GetMeasurementModeCmd : Command
    {
        public GetMeasurementModeCmd()
            : base()
        {
        }
    }
}
