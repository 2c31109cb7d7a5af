namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces
{
	/// <summary>
	/// trigger mode
	/// </summary>
	public enum TriggerMode
	{ 
		/// <summary>
		/// free run
		/// </summary>
		FREE_RUN, 
		
		/// <summary>
		/// user 
		/// </summary>
		USER, 
		
		/// <summary>
		/// time
		/// </summary>
		TIME, 
		
		/// <summary>
		/// single 
		/// </summary>
		SINGLE, 
		
		/// <summary>
		/// level
		/// </summary>
		MULTI 
	};
}
