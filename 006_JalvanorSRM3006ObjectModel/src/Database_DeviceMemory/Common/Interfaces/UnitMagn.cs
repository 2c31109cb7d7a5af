namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces
{
	/// <summary>
	/// level unit en endung
	/// </summary>
	public enum UnitMagn
	{ 
		/// <summary>
		/// unit dBm
		/// </summary>
		dBm, 
		
		/// <summary>
		/// unit dBV
		/// </summary>
		dBV, 
		
		/// <summary>
		/// dBmV
		/// </summary>
		dBmV, 
		
		/// <summary>
		/// unit dBuV
		/// </summary>
		dBuV, 
		
		/// <summary>
		/// unit V
		/// </summary>
		V, 
		
		/// <summary>
		/// unit dBuV-m deprecated
		/// </summary>
		dbV_Per_m,
		
		/// <summary>
		/// unit dBmV-m
		/// </summary>
		dBmV_Per_m, 
		
		/// <summary>
		/// unit dBuV-m
		/// </summary>
		dBuV_Per_m, 
		
		/// <summary>
		/// unit dBa-m
		/// </summary>
		dBA_per_m,
		
		/// <summary>
		/// unit V-m
		/// </summary>
		V_Per_m,
		
		/// <summary>
		/// unit A-m
		/// </summary>
		A_Per_m,
		
		/// <summary>
		/// unit W-sqm
		/// </summary>
		W_Per_Squarem, 
		
		/// <summary>
		/// unit W-sqcm
		/// </summary>
		W_par_Squarecm,

		/// <summary>
		/// unit %
		/// </summary>
		Percent,

		/// <summary>
		/// unit A
		/// </summary>
		A
	};
}
