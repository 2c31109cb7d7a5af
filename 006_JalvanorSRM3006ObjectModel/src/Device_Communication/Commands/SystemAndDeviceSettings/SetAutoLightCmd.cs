namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
   internal class SetAutoLightCmd : Command
   {
      /// <summary>
      /// Constructor of SetAutoLightCmd
      /// </summary>
      /// <param name="backlight">The LCD backlight.</param>
      public SetAutoLightCmd(LCDBacklight backlight)
      {
      }
   }
}
