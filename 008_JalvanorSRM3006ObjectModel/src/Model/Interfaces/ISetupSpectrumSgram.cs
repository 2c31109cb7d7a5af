/*
 * Adds a spectrogram detector, a view and a time resolution to the spectrum setup.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
	public interface ISetupSpectrumSgram : ISetupSpectrum
	{
		SpectrogramDetector SpectrogramDetector {get;}
		SpectrogramView SpectrogramView{get;}
		uint SpectrogramTimeRes{get;}
	}
}
