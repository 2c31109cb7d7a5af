/*
 * A command with no Tx text or validate override of its own. Its behaviour comes entirely from
 * Command.
 */
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    class GetAutoLightCmd : Command
    {
        #region constructor

        public GetAutoLightCmd()
            : base()
        {
        }

        #endregion constructor
    }
}
