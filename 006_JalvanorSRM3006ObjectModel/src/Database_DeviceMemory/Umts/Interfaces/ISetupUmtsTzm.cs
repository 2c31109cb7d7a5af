using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;


namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts.Interfaces
{
    /// <summary>
    /// Interface of Umts setup
    /// </summary>
    public interface ISetupUmtsTzm : IAveragingMethodTzm, INoiseCapData, IYDataTzm, IPowerCorrection
    {
        /// <summary>
        /// Center frequency for measurement in Hz
        /// </summary>
        double FrequencyCenter { get; }

        /// <summary>
        /// Umts display mode
        /// </summary>
        DisplayType Display { get; set; }

        /// <summary>
        /// Set center frequency
        /// </summary>
        /// <param name="fcent">Center frequency in Hz</param>
        void SetFrequencyCenter(double fcent);

        /// <summary>
        /// Try set center frequency
        /// </summary>
        /// <param name="fcent">Center frequency in Hz</param>
        /// <returns>True if valid value, otherwise false</returns>
        bool TrySetFrequencyCenter(double fcent);
    }
}
