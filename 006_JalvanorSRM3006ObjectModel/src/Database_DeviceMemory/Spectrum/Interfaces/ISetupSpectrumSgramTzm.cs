using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces
{
    /// <summary>
    /// Interface of a spectrogram setup for Firmware V3.2
    /// </summary>
    public interface ISetupSpectrumSgramTzm : ISetupSpectrumTzm, IAveragingMethodTzm, IYDataTzm
    {
        /// <summary>
        /// Spectrogram Detector
        /// </summary>
        SpectrogramDetector SpectrogramDetector { get; }

        /// <summary>
        /// Spectrogram Time Res
        /// </summary>
        uint SpectrogramTimeRes { get; }

        /// <summary>
        /// Spectrogram View
        /// </summary>
        SpectrogramView SpectrogramView { get; }
    }
}
