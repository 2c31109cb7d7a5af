namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    /// <summary>
    /// Audio Demodulation Levels
    /// </summary>
	public enum DemodMode
	{
		/// <summary>
		/// The explicit values keep each demodulation mode's number stable.
		/// </summary>
		DEMOD_LSB = 0,
		DEMOD_USB = 1,
		DEMOD_AM = 2,
		DEMOD_FM = 3,
		DEMOD_CW = 4
	}
}
