using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    /// <summary>
    /// Summary description for SetPlaybackLevelVoiceCmd.
    /// </summary>
    class SetPlaybackLevelVoiceCmd:Command
    {
       /// <summary>
       /// This only sets up the base command and assigns no Tx string here.
       /// </summary>
       public SetPlaybackLevelVoiceCmd()
            :base()
        {
        }
    }

    /// <summary>
    /// Summary description for SetCableListCmd.
    /// </summary>
    class SetCableListCmd:Command
    {
        /// <summary>
        /// The library is handed to the base command as the item it operates on.
        /// </summary>
        public SetCableListCmd(ILibraryBase library)
            :base(library)
        {
        }
    }

    /// <summary>
    /// Summary description for SetAntennaListCmd.
    /// </summary>
    class SetAntennaListCmd:Command
    {
        /// <summary>
        /// The library is handed to the base command as the item it operates on.
        /// </summary>
        public SetAntennaListCmd(ILibraryBase library)
            :base(library)
        {
        }
    }
}
