namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces
{
    /// <summary>
	/// signal type (lte)
	/// </summary>
	public enum SignalType
	{ 
		/// <summary>
		/// basic
		/// </summary>
		Basic,

		/// <summary>
		/// primary synchronisation signal
		/// </summary>
		Pss,

		/// <summary>
		/// secondary synchronisation signal
		/// </summary>
		Sss,

		/// <summary>
		/// average throughout all cell specific reference signals
		/// </summary>
		RsAvg,

		/// <summary>
		/// sum all cell specific reference signals
		/// </summary>
		RsSum,

		/// <summary>
		/// maximum out of all cell specific reference signals
		/// </summary>
		RsMax,

		/// <summary>
		/// cell specific reference signal no. 0
		/// </summary>
		Rs0,

		/// <summary>
		/// cell specific reference signal no. 1
		/// </summary>
		Rs1,

		/// <summary>
		/// cell specific reference signal no. 2
		/// </summary>
		Rs2,

		/// <summary>
		/// cell spcific reference signal no. 3
		/// </summary>
		Rs3,

		/// <summary>
		/// number of signal types
		/// </summary>
		NoOfSignalsTypes = Rs3,

		/// <summary>
		/// signal type not determined
		/// </summary>
		Unknown = -1
	};
}
