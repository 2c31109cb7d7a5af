/*
 * Extends the scope setup with spectrogram settings: its own Y data, Nfft, FFT overlap,
 * spectrogram RBW, detector and view.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
	public interface ISetupScopeSgram : ISetupScope
	{
		IYData YDataSpectrogram { get;}
		uint Nfft { get;}
		float FftOverlap {get;}
		double SpectrogramRBW {get;}
		SpectrogramDetector SpectrogramDetector {get;}
		SpectrogramView SpectrogramView{get;}		
	}
}
