namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData
{
    /// <summary>
    /// Hold on current measurement 
    /// </summary>
    internal enum HoldState
    {
        /// <summary>
        /// Hold = On
        /// </summary>
        On = 0,

        /// <summary>
        /// Hold = Off
        /// </summary>
        Off = 1
    }
}
