namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    /// <summary>
    /// IOption State
    /// </summary>
    public enum OptionState
    { 
        /// <summary>
        /// Closed
        /// </summary>
        Closed = 0,

        /// <summary>
        /// Free
        /// </summary>
        Free = 1,

        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 2 //No official
    }
}
