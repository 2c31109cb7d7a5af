using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    /// <summary>
    /// Command to set the GUI language
    /// </summary>
    internal class SetGuiLanguageCmd : Command
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="language"></param>
        internal SetGuiLanguageCmd(string language) 
        {
        }
    }
}
