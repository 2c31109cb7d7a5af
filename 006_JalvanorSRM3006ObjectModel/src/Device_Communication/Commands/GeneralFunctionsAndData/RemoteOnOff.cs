namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData
{
    /// <summary>
    /// Indicates Remotestate on or OFF
    /// </summary>
    public enum RemoteOnOff
    {
        /// <summary>
        /// Remote ON
        /// </summary>
        On = 1,
        /// <summary>
        /// Remote Off
        /// </summary>
        Off = 2
    }
}
