using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
   /// <summary>
   /// Command to get GPS coordinates format
   /// </summary>
   internal class GetFormatGPSCoordinatesCmd : Command
   {
      /// <summary>
      /// Constructor
      /// </summary>
      public GetFormatGPSCoordinatesCmd() 
          : base()
      {
      }
   }
}
