/*
 * Extends the scope setup with spectrogram settings: a replaceable spectrogram Y-axis container,
 * plus read-only FFT size, overlap, RBW, detector and view.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces
{
    public interface ISetupScopeSgramTzm : ISetupScopeTzm
    {
        /// <summary>
        /// The only member of this contract that has a setter.
        /// </summary>
        IYDataTzm YDataSpectrogram
        {
            get;
            set;
        }

        uint Nfft
        {
            get;
        }

        float FftOverlap
        {
            get;
        }

        double SpectrogramRBW
        {
            get;
        }

        SpectrogramDetector SpectrogramDetector
        {
            get;
        }

        SpectrogramView SpectrogramView
        {
            get;
        }
    }
}
