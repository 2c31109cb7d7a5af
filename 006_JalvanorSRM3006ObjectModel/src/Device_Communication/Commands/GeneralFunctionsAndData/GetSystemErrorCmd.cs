/*
 * Command subclass created through the parameterless base constructor.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;


namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData
{
  internal class GetSystemErrorCmd : Command
  {
    public GetSystemErrorCmd():base()
    {
    }
  }
}
