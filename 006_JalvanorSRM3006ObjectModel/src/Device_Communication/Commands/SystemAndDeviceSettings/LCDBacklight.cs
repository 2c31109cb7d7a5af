namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    /// <summary>
    /// LCD Backlight timeout
    /// </summary>
    internal enum LCDBacklight
    {
        /// <summary>
        /// Backlight Off
        /// </summary>
        Off = 0,
        /// <summary>
        /// One minute
        /// </summary>
        One = 1,
        /// <summary>
        /// Two minutes
        /// </summary>
        Two = 2,
        /// <summary>
        /// Three minutes
        /// </summary>
        Three = 3,
        /// <summary>
        /// Five minutes
        /// </summary>
        Five = 4,
        /// <summary>
        /// Ten minutes
        /// </summary>
        Ten = 5,
        /// <summary>
        /// Fifteen minutes
        /// </summary>
        Fifteen = 6,
        /// <summary>
        /// Twenty minutes
        /// </summary>
        Twenty = 7,
        /// <summary>
        /// TwentyFive minutes
        /// </summary>
        TwentyFive = 8,
        /// <summary>
        /// Thirty minutes
        /// </summary>
        Thirty = 9,
        /// <summary>
        /// Permanent
        /// </summary>
        Permanent = 10
    }
}
