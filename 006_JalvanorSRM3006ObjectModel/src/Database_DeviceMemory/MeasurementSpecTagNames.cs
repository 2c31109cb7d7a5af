namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
	/// <summary>
	/// storage for spectrum tag names
	/// </summary>
	internal static class MeasurementSpecTagNames
	{
		/// <summary>
		/// fmin tag
		/// </summary>
		internal const string TagFmin = "Fmin";

		/// <summary>
		/// fmax tag
		/// </summary>
		internal const string TagFmax = "Fmax";

		/// <summary>
		/// vbw mode tag
		/// </summary>
		internal const string TagVbwMode = "VbwMode";

		/// <summary>
		/// vbw tag
		/// </summary>
		internal const string TagVbw = "Vbw";

		/// <summary>
		/// delta frequency tag
		/// </summary>
		internal const string TagDeltaFrequency = "Df";

		/// <summary>
		/// spectrum value tag
		/// </summary>
		internal const string TagSpectrumValue = "Val";
	}
}
