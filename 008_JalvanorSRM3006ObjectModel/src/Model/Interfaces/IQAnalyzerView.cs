/*
 * Which of five IQ analyzer views a setup holds, numbered 0 through 4.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
	public enum IQAnalyzerView
	{
		SPECTROGRAM_OVERVIEW = 0,
		SPECTROGRAM_ZOOM = 1,
		TIME_DOMAIN = 2,
		IQ_DATA = 3,
		PERSISTENCE_SPEC = 4
	}
}
