namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces
{
	/// <summary>
	/// slope of trigger
	/// </summary>
	public enum TriggerEdge
	{ 
		/// <summary>
		/// positive
		/// </summary>
		POSITIV, 
		
		/// <summary>
		/// negative
		/// </summary>
		NEGATIV 
	};
}
