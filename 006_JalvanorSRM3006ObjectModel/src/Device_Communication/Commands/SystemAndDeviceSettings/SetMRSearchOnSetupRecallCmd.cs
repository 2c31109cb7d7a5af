using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    /// <summary>
    /// If more setups, should need to be read from setup 1, message box will display and ask for permission.
    /// </summary>
    /// 
    class SetMRSearchOnSetupRecallCmd : Command
    {
        #region constructor

        /// <summary>
        /// The searchSetup argument is not used and no Tx is set here.
        /// </summary>
        public SetMRSearchOnSetupRecallCmd(bool searchSetup)
        {
        }

        #endregion constructor
    }
}
