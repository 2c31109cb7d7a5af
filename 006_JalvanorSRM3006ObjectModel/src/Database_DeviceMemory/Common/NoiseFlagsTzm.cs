namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common
{
	/// <summary>
	/// noise flags
	/// </summary>
	public enum NoiseFlagsTzm
	{
		/// <summary>
		/// flags not changed from DAM import
		/// </summary>
		Unchecked,

		/// <summary>
		/// low signal noise flag
		/// </summary>
		Low,

		/// <summary>
		/// o.k. noise flag 
		/// </summary>
		Ok,
	}
}
