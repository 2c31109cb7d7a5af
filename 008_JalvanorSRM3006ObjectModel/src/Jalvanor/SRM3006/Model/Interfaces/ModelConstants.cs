namespace Jalvanor.SRM3006.Model.Interfaces
{
	//******************************************************************************
	/// <summary>ModelConstants</summary>
	public static class ModelConstants
	{
		// 0 Hz
		public static double FrequencyMinimum=0.0;

		// 6 GHz
		public static double FrequencyMaximum=6e+9;
	}
}
