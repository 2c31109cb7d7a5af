namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    /// <summary>
    /// Display brightness level
    /// </summary>
    internal enum DisplayBrightnessLevel
    {
        /// <summary>
        /// 10 % Brightness
        /// </summary>
        Ten = 0,
        /// <summary>
        /// 20 % Brightness
        /// </summary>
        Twenty = 1,
        /// <summary>
        /// 30 % Brightness
        /// </summary>
        Thirty = 2,
        /// <summary>
        /// 40 % Brightness
        /// </summary>
        Fourty = 3,
        /// <summary>
        /// 50 % Brightness
        /// </summary>
        Fifty = 4,
        /// <summary>
        /// 60 % Brightness
        /// </summary>
        Sixty = 5,
        /// <summary>
        /// 70 % Brightness
        /// </summary>
        Seventy = 6,
        /// <summary>
        /// 80 % Brightness
        /// </summary>
        Eighty = 7,
        /// <summary>
        /// 90 % Brightness
        /// </summary>
        Ninety = 8,
        /// <summary>
        /// 100 % Brightness
        /// </summary>
        Hundred = 9
    }
}
