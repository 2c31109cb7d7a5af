/*
 * A Command subclass that only passes the given service table to the base constructor as its Item
 * and keeps the base validation.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    class SetServiceTableSelectionCmd : Command
    {
        public SetServiceTableSelectionCmd(IServiceTable serviceTable)
            : base(serviceTable)
        {
        }
    }
}
