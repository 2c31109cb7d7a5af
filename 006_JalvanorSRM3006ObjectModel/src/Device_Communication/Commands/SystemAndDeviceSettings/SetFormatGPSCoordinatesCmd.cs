/*
 * Declares an internal command type whose constructor takes a GPS coordinate format value.
 */
using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
   internal class SetFormatGPSCoordinatesCmd : Command
   {

      internal SetFormatGPSCoordinatesCmd(GPSFormat format)
      {

      }


   }
}
