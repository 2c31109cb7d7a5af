namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces
{
    /// <summary>
    /// Values which must be added to TraceType.Act to get the special traces
    /// </summary>
    public class TraceTypesSeriesOffset
    {
        /// <summary>
        /// LTE trace types start at 64. Each trace kind gets a block of 9 consecutive values: Act
        /// 64, Max 73, Max_Avg 82, Avg 91, Min_Avg 100, Min 109, Std 118.
        /// </summary>
        public const int LteOffset = 64;   //the next number between Act to get the correct trace type
        
        public const int ActLteOffset = LteOffset;
        public const int MaxLteOffset = ActLteOffset + 9;
        public const int MxALteOffset = MaxLteOffset + 9;
        public const int AvgLteOffset = MxALteOffset + 9;
        public const int MnALteOffset = AvgLteOffset + 9;
        public const int MinLteOffset = MnALteOffset + 9;
        public const int StdLteOffset = MinLteOffset + 9;
    }

	/// <summary>
	/// This structure contains intern enumeration which describes which output is to be used. Possible outputs
	/// are current RMS (Act), Spitzen (Max), Minimale Werte(min)
	/// </summary>
    public static class TraceTypeAccess
    {
		/// <summary>
		/// This method resolves a traces type without information about signal type
		/// whether this trace is LTE or not LTE.
		/// </summary>
		/// <param name="aTraceType">The trace type.</param>
		/// <param name="aSignalType">The current signal type. LTE signals have indexes between 64 to 127</param>
		/// <returns>The correct description for the trace.</returns>
		public static TraceType GetResolvedTraceType(TraceType aTraceType,SignalType aSignalType)
        {
            // Only LTE signal types are remapped; Basic (not LTE) and Unknown keep the trace type
            // unchanged.
            if ( (aSignalType != SignalType.Basic) && (aSignalType != SignalType.Unknown) )
            {
                switch (aTraceType)
                {
                case TraceType.Act:
                    // Signal type values start at 1 within a block. For example, signal type 3
                    // with Act gives 64 + 2 = 66. A value above 9 would run into the next block.
                    return (TraceType)(TraceTypesSeriesOffset.ActLteOffset + (aSignalType - 1));
                case TraceType.Avg:
                    return (TraceType)(TraceTypesSeriesOffset.AvgLteOffset + (aSignalType - 1));
                case TraceType.Max:
                    return (TraceType)(TraceTypesSeriesOffset.MaxLteOffset + (aSignalType - 1));
                case TraceType.Max_Avg:
                    return (TraceType)(TraceTypesSeriesOffset.MxALteOffset + (aSignalType - 1));
                case TraceType.Min:
                    return (TraceType)(TraceTypesSeriesOffset.MinLteOffset + (aSignalType - 1));
                case TraceType.Min_Avg:
                    return (TraceType)(TraceTypesSeriesOffset.MnALteOffset + (aSignalType - 1));
                case TraceType.STD:
                    // The standard-deviation trace has a single LTE value regardless of signal
                    // type.
                    return TraceType.StdLte;

                // Trace types without an LTE counterpart are returned unchanged.
                default:
                    return aTraceType;
                }
            }

            return aTraceType;
        }
    }
}
