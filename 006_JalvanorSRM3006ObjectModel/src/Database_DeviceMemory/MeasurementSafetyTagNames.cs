namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
	/// <summary>
	/// storage for safety and safety-condensed tag names
	/// </summary>
	internal static class MeasurementSafetyTagNames
	{
		/// <summary>
		/// data gaps on/off tag
		/// </summary>
		internal const string TagIgnoringGaps = "IgGaps";

		/// <summary>
		/// rbw mode tag
		/// </summary>
		internal const string TagRbwMode = "RbwMode";

		/// <summary>
		/// display condition tag
		/// </summary>
		internal const string TagDisplayCond = "DispCond";

		/// <summary>
		/// voltage - total sample tag
		/// </summary>
		internal const string TagTotalValue = "Total";

		/// <summary>
		/// total noise flag tag
		/// </summary>
		internal const string TagTotalNoiseFlag = "TotNoiseFl";

		/// <summary>
		/// others value tag
		/// </summary>
		internal const string TagOthersValue = "Others";

		/// <summary>
		/// others noise flag tag
		/// </summary>
		internal const string TagOthersNoiseFlag = "OthNoiseFl";

		/// <summary>
		/// charcater array tag
		/// </summary>
		internal const string TagSafetyValue = "Val";

		/// <summary>
		/// noise flag tag
		/// </summary>
		internal const string TagTabNoiseFlag = "NF";

		/// <summary>
		/// name of used service tag
		/// </summary>
		internal const string TagTabServiceName = "ServName";

		/// <summary>
		/// rbw for the service tag
		/// </summary>
		internal const string TagTabRbw = "Rbw";

		/// <summary>
		/// fmin of the service tag
		/// </summary>
		internal const string TagTabFmin = "Fmin";

		/// <summary>
		/// fmax of the service tag
		/// </summary>
		internal const string TagTabFmax = "Fmax";
	}
}
