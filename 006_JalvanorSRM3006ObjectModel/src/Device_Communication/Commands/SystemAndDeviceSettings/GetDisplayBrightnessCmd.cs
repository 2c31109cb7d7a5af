using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;


namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    /// <summary>
    /// Command to get current display brightness
    /// </summary>
    internal class GetDisplayBrightnessCmd : Command
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public GetDisplayBrightnessCmd() 
            :base()
        {
        }

        #endregion
    }
}
