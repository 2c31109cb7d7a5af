/*
 * Adds nothing to its Command base: it sets no transmit text and overrides no validation.
 */
namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    internal class GetExternalDeviceSelectionCmd : Command
    {
        #region Public Methods
        public GetExternalDeviceSelectionCmd() 
        {
        }

        #endregion
    }
}
