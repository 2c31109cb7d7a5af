namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces
{
	/// <summary>
	/// world unit
	/// </summary>
	public enum WorldUnit
	{ 
		/// <summary>
		/// world unit A
		/// </summary>
		A,

		/// <summary>
		/// world unit A_IQ
		/// </summary>
		A_IQ, 
		
		/// <summary>
		/// world unit B
		/// </summary>
		B, 
		
		/// <summary>
		/// world unit B_IQ
		/// </summary>
		B_IQ, 
		
		/// <summary>
		/// world unit C
		/// </summary>
		C, 
		
		/// <summary>
		/// world unit D
		/// </summary>
		D, 
		
		/// <summary>
		/// world unit D_IQ
		/// </summary>
		D_IQ 
	};
}
