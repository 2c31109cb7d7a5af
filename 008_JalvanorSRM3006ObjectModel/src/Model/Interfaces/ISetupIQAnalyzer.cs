namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
	/// <summary>
	/// The magnitude fields are the old layout and the persistence fields the newer one; both must
	/// be kept.
	/// </summary>
	public interface ISetupIQAnalyzer : ISetupScope
	{
		float YRef { get; }
		IYData YDataSpectrogram { get;}
		uint Nfft { get;}
		float FftOverlap {get;}
		SpectrogramDetector SpectrogramDetector {get;}
		IQAnalyzerView IQAnalyzerView{get;}

		// IQ magnitude which covers everything following rigth to the
		// spectrogram
		// old fields
		UnitMagn MagnitudeUnit { get;}
		float MeasurementRangeMagnitude {get;}
		IYData YDataMagnitude {get;}
		float VbwStartValueMagnitude {get;}
		float TriggerLevelMagnitude { get;}
		// new fields
		PersistenceRangeMode PersistenceRangeMode { get; }
		short PersistenceRangeValue { get; }
	}
}
