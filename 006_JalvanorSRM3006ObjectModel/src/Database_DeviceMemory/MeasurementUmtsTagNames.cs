namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
	/// <summary>
	/// storage for UMTS tag names
	/// </summary>
	internal static class MeasurementUmtsTagNames
	{
		/// <summary>
		/// f cent tag
		/// </summary>
		internal const string TagFCent = "Fcent";

		/// <summary>
		/// power correction factor tag
		/// </summary>
		internal const string TagPwrCorrFactor = "PwrFact";

		/// <summary>
		/// power correction mode tag
		/// </summary>
		internal const string TagPwrCorrMode = "PwrMode";

		/// <summary>
		/// total power sample tag
		/// </summary>
		internal const string TagTotalValue = "TotVal";

		/// <summary>
		/// total max value tag
		/// </summary>
		internal const string TagTotalMaxValue = "TotMVal";

		/// <summary>
		/// analog Rssi power sample tag
		/// </summary>
		internal const string TagAnalogValue = "AnVal";

		/// <summary>
		/// analog flag tag
		/// </summary>
		internal const string TagAnalogNoiseFlag = "AnFlag";

		/// <summary>
		/// analogue max value tag
		/// </summary>
		internal const string TagAnalogMaxValue = "AnMVal";

		/// <summary>
		/// analogue max noise flag tag
		/// </summary>
		internal const string TagAnalogMaxNoiseFlag = "AnMFlag";

		/// <summary>
		/// UMTS code tag
		/// </summary>
		internal const string TagUmtsCode = "Code";

		/// <summary>
		/// UMTS power value tag
		/// </summary>
		internal const string TagUmtsValue = "Val";

		/// <summary>
		/// code selected tag
		/// </summary>
		internal const string TagUmtsSelected = "Sel";
	}
}
