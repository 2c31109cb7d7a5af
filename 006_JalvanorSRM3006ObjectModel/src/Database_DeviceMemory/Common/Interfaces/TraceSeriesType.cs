namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces
{
	/// <summary>
	/// trace series type
	/// </summary>
	public enum TraceSeriesType
	{ 
		/// <summary>
		/// act
		/// </summary>
		Act, 
		
		/// <summary>
		/// max
		/// </summary>
		Max, 
		
		/// <summary>
		/// max(act,*)
		/// </summary>
		MxA,
		
		/// <summary>
		/// avg
		/// </summary>
		Avg, 
		
		/// <summary>
		/// min(act,*)
		/// </summary>
		MnA, 
		
		/// <summary>
		/// min
		/// </summary>
		Min, 
		
		/// <summary>
		/// number of trace series types
		/// </summary>
		NoOfTraceSeriesTypes, 
		
		/// <summary>
		/// trace series type not defined
		/// </summary>
		Unknown = -1 
	};
}
