/*
 * Command subclass created for one setup, which it passes on to the base constructor.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Setups
{
  internal class SetStoreCurrentSetupCmd : Command
  {
    public SetStoreCurrentSetupCmd(ISetup setup) : base(setup)
    {
    }
  }
}
