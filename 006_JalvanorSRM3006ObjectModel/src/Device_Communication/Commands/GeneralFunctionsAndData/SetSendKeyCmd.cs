/*
 * Command subclass constructed from an SRMKeys key value.
 */
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;


namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData
{
  internal class SetSendKeyCmd : Command
  {

    public SetSendKeyCmd(SRMKeys key) 
    {

    }

  }
}
