/*
 * Declares an internal command type for the safety standard selection, constructed without
 * arguments.
 */
namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
   internal class GetSafetyStandardSelectionCmd : Command
   {
      /// <summary>
      ///  Constructor.
      /// </summary>
      public GetSafetyStandardSelectionCmd()
      {
      }
   }
}
