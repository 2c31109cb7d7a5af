/*
 * Command type built from a library, which it only passes to the base Command constructor.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    class SetServiceTableListCmd : Command
    {

        public SetServiceTableListCmd(ILibraryBase library)
            : base(library) { }

    }
}
