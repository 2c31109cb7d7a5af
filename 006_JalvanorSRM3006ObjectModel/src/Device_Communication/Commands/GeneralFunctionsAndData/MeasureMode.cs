namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData
{
    /// <summary>
    /// Measurement mode for the device
    /// </summary>
    public enum MeasureMode
    {
        /// <summary>
        /// Undefined
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// Spectrum mode
        /// </summary>
        Spectrum = 1,
        /// <summary>
        /// Safety mode
        /// </summary>
        Safety = 2,
        /// <summary>
        /// Scope mode
        /// </summary>
        Scope = 3,
        /// <summary>
        /// Level Rec mode
        /// </summary>
        Level_Rec = 4,
        /// <summary>
        /// UMTS mode
        /// </summary>
        Umts = 5
    }
}
