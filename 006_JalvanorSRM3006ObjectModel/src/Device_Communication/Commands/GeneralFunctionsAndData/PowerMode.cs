namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData
{
    /// <summary>
    /// Power mode 
    /// </summary>
    internal enum PowerMode
    {
        /// <summary>
        /// Power mode = Power line
        /// </summary>
        PWR_Line = 0,

        /// <summary>
        /// Power mode = Battery
        /// </summary>
        Battery = 1
    }
}
