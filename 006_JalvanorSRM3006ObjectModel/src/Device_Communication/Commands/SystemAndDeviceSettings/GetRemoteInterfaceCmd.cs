/*
 * Command subclass with no members of its own.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
  internal class GetRemoteInterfaceCmd : Command
  {
    
  }
}
