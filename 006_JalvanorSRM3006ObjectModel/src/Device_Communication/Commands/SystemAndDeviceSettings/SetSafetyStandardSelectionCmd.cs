/*
 * Command type built from a service table; it only passes that table to the base Command
 * constructor.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    class SetSafetyStandardSelectionCmd : Command
    {

        public SetSafetyStandardSelectionCmd(IServiceTable serviceTable)
            : base(serviceTable) { }

    }
}
