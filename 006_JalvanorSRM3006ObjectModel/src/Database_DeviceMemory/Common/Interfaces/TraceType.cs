namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces
{
	/// <summary>
	/// trace type
	/// </summary>
	public enum TraceType
	{
		/// <summary>
		/// actual
		/// </summary>
		Act,

		/// <summary>
		/// max
		/// </summary>
		Max,

		/// <summary>
		/// max average - lines 3h,0h
		/// </summary>
		Max_Avg,

		/// <summary>
		/// average
		/// </summary>
		Avg,

		/// <summary>
		/// min average - lines 0h,3h
		/// </summary>
		Min_Avg,

		/// <summary>
		/// min
		/// </summary>
		Min,

		/// <summary>
		/// standard deviation
		/// </summary>
		STD,

		/// <summary>
		/// max(max(peak))
		/// </summary>
		Max_Peak,

		/// <summary>
		/// max(max(rms))
		/// </summary>
		Max_RMS,

		/// <summary>
		/// actual peak
		/// </summary>
		Peak,

		/// <summary>
		/// actual rms
		/// </summary>
		RMS,

		/// <summary>
		/// spatial aveage
		/// </summary>
		SAvg,

		/// <summary>
		/// IQ value
		/// </summary>
		I, Q,

		/// <summary>
		/// detector peak plus
		/// </summary>
		Detector_Plus_Peak,

		/// <summary>
		/// detector rms
		/// </summary>
		Detector_RMS,

		/// <summary>
		/// detector peak minus
		/// </summary>
		Detector_Minus_Peak,

		/// <summary>
		/// reference
		/// </summary>
		Ref,

		/// <summary>
		/// primary synchronisation signal actual value
		/// </summary>
		PssAct = 64,

		/// <summary>
		/// secondary synchronisation signal actual value
		/// </summary>
		SssAct,

		/// <summary>
		/// average of all reference signals actual value
		/// </summary>
		RsAvgAct,

		/// <summary>
		/// sum of all reference signals actual value
		/// </summary>
		RsSumAct,

		/// <summary>
		/// maximum of all reference signals actual value
		/// </summary>
		RsMaxAct,

		/// <summary>
		/// reference signal 0 actual value
		/// </summary>
		Rs0Act,

		/// <summary>
		/// reference signal 1 actual value
		/// </summary>
		Rs1Act,

		/// <summary>
		/// reference signal 2 actual value
		/// </summary>
		Rs2Act,

		/// <summary>
		/// reference signal 3 actual value
		/// </summary>
		Rs3Act,

		/// <summary>
		/// primary synchronisation signal max of max value
		/// </summary>
		PssMax,

		/// <summary>
		/// secondary synchronisation signal max of max value
		/// </summary>
		SssMax,

		/// <summary>
		/// average of all reference signals max of max value
		/// </summary>
		RsAvgMax,

		/// <summary>
		/// sum of all reference signals max of max value
		/// </summary>
		RsSumMax,

		/// <summary>
		/// maximum of all reference signals max of max value
		/// </summary>
		RsMaxMax,

		/// <summary>
		/// reference signal 0 max of max value
		/// </summary>
		Rs0Max,

		/// <summary>
		/// reference signal 1 max of max value
		/// </summary>
		Rs1Max,

		/// <summary>
		/// reference signal 2 max of max value
		/// </summary>
		Rs2Max,

		/// <summary>
		/// reference signal 3 max of max value
		/// </summary>
		Rs3Max,

		/// <summary>
		/// primary synchronisation signal 0 max of actual value
		/// </summary>
		PssMxA,

		/// <summary>
		/// secondary synchronisation signal max of actual value
		/// </summary>
		SssMxA,

		/// <summary>
		/// average of all reference signals max of actual value
		/// </summary>
		RsAvgMxA,

		/// <summary>
		/// sum of all reference signals max of actual value
		/// </summary>
		RsSumMxA,

		/// <summary>
		/// maximum of all reference signals max of actual value
		/// </summary>
		RsMaxMxA,

		/// <summary>
		/// reference signal 0 max of actual value
		/// </summary>
		Rs0MxA,

		/// <summary>
		/// reference signal 1 max of actual value
		/// </summary>
		Rs1MxA,

		/// <summary>
		/// reference signal 2 max of actual value
		/// </summary>
		Rs2MxA,

		/// <summary>
		/// reference signal 3 max of actual value
		/// </summary>
		Rs3MxA,

		/// <summary>
		/// primary synchronisation signal average value
		/// </summary>
		PssAvg,

		/// <summary>
		/// secondary synchronisation signal average value
		/// </summary>
		SssAvg,

		/// <summary>
		/// average of all reference signals average value
		/// </summary>
		RsAvgAvg,

		/// <summary>
		/// sum of all reference signals average value
		/// </summary>
		RsSumAvg,

		/// <summary>
		/// maximum of all reference signals average value
		/// </summary>
		RsMaxAvg,

		/// <summary>
		/// reference signal 0 average value
		/// </summary>
		Rs0Avg,

		/// <summary>
		/// reference signal 1 average value
		/// </summary>
		Rs1Avg,

		/// <summary>
		/// reference signal 2 average value
		/// </summary>
		Rs2Avg,

		/// <summary>
		/// reference signal 3 average value
		/// </summary>
		Rs3Avg,

		/// <summary>
		/// primary synchronisation signal min of actual value
		/// </summary>
		PssMnA,

		/// <summary>
		/// secondary synchronisation signal min of actual value
		/// </summary>
		SssMnA,

		/// <summary>
		/// average of all reference signals min of actual value
		/// </summary>
		RsAvgMnA,

		/// <summary>
		/// sum of all reference signals min of actual value
		/// </summary>
		RsSumMnA,

		/// <summary>
		/// maximum of all reference signals min of actual value
		/// </summary>
		RsMaxMnA,

		/// <summary>
		/// reference signal 0 min of actual value
		/// </summary>
		Rs0MnA,

		/// <summary>
		/// reference signal 1 min of actual value
		/// </summary>
		Rs1MnA,

		/// <summary>
		/// reference signal 2 min of actual value
		/// </summary>
		Rs2MnA,

		/// <summary>
		/// reference signal 3 min of actual value
		/// </summary>
		Rs3MnA,

		/// <summary>
		/// primary synchronisation signal min value
		/// </summary>
		PssMin,

		/// <summary>
		/// secondary synchronisation signal min value
		/// </summary>
		SssMin,

		/// <summary>
		/// average of all reference signals min value
		/// </summary>
		RsAvgMin,

		/// <summary>
		/// sum of all reference signals min value
		/// </summary>
		RsSumMin,

		/// <summary>
		/// maximum of all reference signals min value
		/// </summary>
		RsMaxMin,

		/// <summary>
		/// reference signal 0 min value
		/// </summary>
		Rs0Min,

		/// <summary>
		/// reference signal 1 min value
		/// </summary>
		Rs1Min,

		/// <summary>
		/// reference signal 2 min value
		/// </summary>
		Rs2Min,

		/// <summary>
		/// reference signal 3 min value
		/// </summary>
		Rs3Min,

		/// <summary>
		/// standard deviation (lte)
		/// </summary>
		StdLte,
	};
}
