using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;


namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces
{
    /// <summary>
    /// Interface of Spectrum setup for Firmware V3.1
    /// </summary>
    public interface ISetupSpectrumTzm : IAveragingMethodTzm, IYDataTzm
    {
        /// <summary>
        /// FrequencyMin, minimum frequency in Hz
        /// </summary>
        double FrequencyMin { get; }

        /// <summary>
        /// FrequencyMax, max frequency in Hz
        /// </summary>
        double FrequencyMax { get; }

        /// <summary>
        /// Resolution bandwidth in Hz
        /// </summary>
        double Rbw { get; }

        /// <summary>
        /// Video bandwidth mode (OnOff)
        /// </summary>
        OnOff Vbwmode { get; }

        /// <summary>
        /// Video Bandwidth in Hz
        /// </summary>
        double Vbw { get; }

        /// <summary>
        /// Set frequency range
        /// </summary>
        /// <param name="fmin">FMin</param>
        /// <param name="fmax">FMax</param>
        void SetFrequencyRange(double fmin, double fmax);

        /// <summary>
        /// Try set frequency range
        /// </summary>
        /// <param name="fmin">FMin</param>
        /// <param name="fmax">FMax</param>
        /// <returns>true if in valid range, otherwise false</returns>
        bool TrySetFrequencyRange(double fmin, double fmax);

        /// <summary>
        /// Set Rbw
        /// </summary>
        /// <param name="rbw">Rbw in Hz</param>
        void SetRbw(double rbw);

        /// <summary>
        /// try to set Rbw
        /// </summary>
        /// <param name="rbw">Rbw in Hz</param>
        /// <returns>True if valid value otherwise false</returns>
        bool TrySetRbw(double rbw);

        /// <summary>
        /// Set Vbw
        /// </summary>
        /// <param name="mode">Vbw Mode</param>
        /// <param name="vbw">Vbw in Hz</param>
        void SetVbw(OnOff mode, double vbw);

        /// <summary>
        /// try set Vbw
        /// </summary>
        /// <param name="mode">Vbw Mode</param>
        /// <param name="vbw">Vbw in Hz</param>
        /// <returns>True if valid value otherwise false</returns>
        bool TrySetVbw(OnOff mode, double vbw);
    }
}
