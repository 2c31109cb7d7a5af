using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
   /// <summary>
   /// Command to set a configuration 
   /// </summary>
   internal class SetDeviceOptionCmd : Command
   {
      #region Constrctors

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="option">Device option to save</param>
      /// <param name="code">Code of the device option</param>
      public SetDeviceOptionCmd(DeviceOption option, string code)
         : base(option)
      {
          if (option == null)
          {
              throw new ArgumentException();
          }
          // The code is sent inside double quotes after the option id, e.g. DEV_OPTION 4,"ABC";
          // with a terminating semicolon.
          Tx = "DEV_OPTION " + option.OptionId + ",\"" + code + "\";";
      }

      #endregion 

      #region Overrides of Command

      public override bool validate()
      {
         if (base.validate()==false)
            return false;
         // The device must answer with exactly one field.
         if (NumberFields!=1)
            return false;
         return true;
      }
      #endregion
   }
}
