using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.NetworkSettings.SetCommands
{
   /// <summary>
   /// Command to renew the IP configuration
   /// </summary>
   public class SetIpConfigRenewCmd : Command
   {
       /// <summary>
       /// Constructor
       /// </summary>
       public SetIpConfigRenewCmd() 
           :base()
       {
          // Only the command is sent; the base validation checks the reply.
          Tx = "IP_CONFIG_RENEW" + EndOfCommand;
       }
   }
}
