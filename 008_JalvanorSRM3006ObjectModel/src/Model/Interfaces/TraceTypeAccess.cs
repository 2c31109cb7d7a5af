/*
 * Translates between the plain trace kinds (Act, Avg, Max, Min, MnA, MxA, Std and the detector and
 * scope kinds) and their signal-specific variants (Pss, Sss, RsAvg, RsSum, RsMax, Rs0 to Rs3).
 * GetResolvedTraceType goes from a plain kind plus a signal type to the specific member by enum
 * arithmetic. GetFilteredTraceType goes back the other way, collapsing each specific member onto
 * its plain kind. GetTraceSeriesType maps a trace kind to a series category, and only the six
 * statistic families have one. The resolve step depends on the declaration order of TraceTypes and
 * SignalTypes.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    public static class TraceTypeAccess
    {
        /// <summary>
        /// Returns the plain kind for any trace type. Plain kinds map to themselves, and the nine
        /// signal variants of each family map to Act, Avg, Max, Min, MnA or MxA. StdLte maps to
        /// Std. Example: Rs2Max gives Max, and PssAct gives Act.
        /// </summary>
        public static TraceTypes GetFilteredTraceType( TraceTypes aTraceType )
        {
            switch (aTraceType)
            {
                case TraceTypes.Act: return TraceTypes.Act;
                case TraceTypes.Max: return TraceTypes.Max;
                case TraceTypes.MxA: return TraceTypes.MxA;
                case TraceTypes.Avg: return TraceTypes.Avg;
                case TraceTypes.MnA: return TraceTypes.MnA;
                case TraceTypes.Min: return TraceTypes.Min;
                case TraceTypes.Std: return TraceTypes.Std;
                case TraceTypes.MaxPeak: return TraceTypes.MaxPeak;
                case TraceTypes.MaxRMS: return TraceTypes.MaxRMS;
                case TraceTypes.Peak: return TraceTypes.Peak;
                case TraceTypes.Ref: return TraceTypes.Ref;
                case TraceTypes.RMS: return TraceTypes.RMS;
                case TraceTypes.SpA: return TraceTypes.SpA;
                case TraceTypes.I: return TraceTypes.I;
                case TraceTypes.Q: return TraceTypes.Q;
                case TraceTypes.Detector_Minus_Peak: return TraceTypes.Detector_Minus_Peak;
                case TraceTypes.Detector_Plus_Peak: return TraceTypes.Detector_Plus_Peak;
                case TraceTypes.Detector_RMS: return TraceTypes.Detector_RMS;
                case TraceTypes.PssAct:
                case TraceTypes.SssAct:
                case TraceTypes.RsAvgAct:
                case TraceTypes.RsSumAct:
                case TraceTypes.RsMaxAct:
                case TraceTypes.Rs0Act:
                case TraceTypes.Rs1Act:
                case TraceTypes.Rs2Act:
                case TraceTypes.Rs3Act: return TraceTypes.Act;
                case TraceTypes.PssAvg:
                case TraceTypes.SssAvg:
                case TraceTypes.RsAvgAvg:
                case TraceTypes.RsSumAvg:
                case TraceTypes.RsMaxAvg:
                case TraceTypes.Rs0Avg:
                case TraceTypes.Rs1Avg:
                case TraceTypes.Rs2Avg:
                case TraceTypes.Rs3Avg: return TraceTypes.Avg;
                case TraceTypes.PssMax:
                case TraceTypes.SssMax:
                case TraceTypes.RsAvgMax:
                case TraceTypes.RsSumMax:
                case TraceTypes.RsMaxMax:
                case TraceTypes.Rs0Max:
                case TraceTypes.Rs1Max:
                case TraceTypes.Rs2Max:
                case TraceTypes.Rs3Max: return TraceTypes.Max;
                case TraceTypes.PssMin:
                case TraceTypes.SssMin:
                case TraceTypes.RsAvgMin:
                case TraceTypes.RsSumMin:
                case TraceTypes.RsMaxMin:
                case TraceTypes.Rs0Min:
                case TraceTypes.Rs1Min:
                case TraceTypes.Rs2Min:
                case TraceTypes.Rs3Min: return TraceTypes.Min;
                case TraceTypes.PssMnA:
                case TraceTypes.SssMnA:
                case TraceTypes.RsAvgMnA:
                case TraceTypes.RsSumMnA:
                case TraceTypes.RsMaxMnA:
                case TraceTypes.Rs0MnA:
                case TraceTypes.Rs1MnA:
                case TraceTypes.Rs2MnA:
                case TraceTypes.Rs3MnA: return TraceTypes.MnA;
                case TraceTypes.PssMxA:
                case TraceTypes.SssMxA:
                case TraceTypes.RsAvgMxA:
                case TraceTypes.RsSumMxA:
                case TraceTypes.RsMaxMxA:
                case TraceTypes.Rs0MxA:
                case TraceTypes.Rs1MxA:
                case TraceTypes.Rs2MxA:
                case TraceTypes.Rs3MxA: return TraceTypes.MxA;
                // StdLte is the one signal-specific kind without per-signal members, matching the
                // Std branch of GetResolvedTraceType.
                case TraceTypes.StdLte: return TraceTypes.Std;
                // Any member not listed above becomes Act here instead of raising an error.
                default: 
                    return TraceTypes.Act;
            }
        }

        /// <summary>
        /// Resolves a plain kind for any signal type except Basic and Unknown. For those two signal
        /// types, and for kinds without signal variants, the input is returned unchanged.
        /// </summary>
        public static TraceTypes GetResolvedTraceType( TraceTypes aTraceType, SignalTypes aSignalType )
        {
            if( ( aSignalType != SignalTypes.Basic ) && ( aSignalType != SignalTypes.Unknown ) )
            {
                switch (aTraceType)
                {
                    // Offsets from the first member of the family by the signal value minus one.
                    // This assumes each family's nine variants are consecutive in TraceTypes, in
                    // the same order as SignalTypes, with signal value 1 giving the Pss member.
                    // Example: a signal of value 3 gives PssAct + 2. The cast is unchecked, so a
                    // signal value past the family lands in another family or outside the enum.
                    case TraceTypes.Act: return (TraceTypes)( TraceTypes.PssAct + ( (int)aSignalType - 1 ) );
                    case TraceTypes.Avg: return (TraceTypes)( TraceTypes.PssAvg + ( (int)aSignalType - 1 ) );
                    case TraceTypes.Max: return (TraceTypes)( TraceTypes.PssMax + ( (int)aSignalType - 1 ) );
                    case TraceTypes.Min: return (TraceTypes)( TraceTypes.PssMin + ( (int)aSignalType - 1 ) );
                    case TraceTypes.MnA: return (TraceTypes)( TraceTypes.PssMnA + ( (int)aSignalType - 1 ) );
                    case TraceTypes.MxA: return (TraceTypes)( TraceTypes.PssMxA + ( (int)aSignalType - 1 ) );
                    // Std has one LTE counterpart shared by all signals, so the signal type does
                    // not matter here.
                    case TraceTypes.Std: return TraceTypes.StdLte;
                    default:
                        return aTraceType;
                }
            }

            return aTraceType;
        }

        public static TraceSeriesTypes GetTraceSeriesType( TraceTypes aTraceType )
        {
            switch (aTraceType)
            {
                case TraceTypes.Act: return TraceSeriesTypes.Act;
                case TraceTypes.Max: return TraceSeriesTypes.Max;
                case TraceTypes.MxA: return TraceSeriesTypes.MxA;
                case TraceTypes.Avg: return TraceSeriesTypes.Avg;
                case TraceTypes.MnA: return TraceSeriesTypes.MnA;
                case TraceTypes.Min: return TraceSeriesTypes.Min;
                case TraceTypes.PssAct:
                case TraceTypes.SssAct:
                case TraceTypes.RsAvgAct:
                case TraceTypes.RsSumAct:
                case TraceTypes.RsMaxAct:
                case TraceTypes.Rs0Act:
                case TraceTypes.Rs1Act:
                case TraceTypes.Rs2Act:
                case TraceTypes.Rs3Act: return TraceSeriesTypes.Act;
                case TraceTypes.PssAvg:
                case TraceTypes.SssAvg:
                case TraceTypes.RsAvgAvg:
                case TraceTypes.RsSumAvg:
                case TraceTypes.RsMaxAvg:
                case TraceTypes.Rs0Avg:
                case TraceTypes.Rs1Avg:
                case TraceTypes.Rs2Avg:
                case TraceTypes.Rs3Avg: return TraceSeriesTypes.Avg;
                case TraceTypes.PssMax:
                case TraceTypes.SssMax:
                case TraceTypes.RsAvgMax:
                case TraceTypes.RsSumMax:
                case TraceTypes.RsMaxMax:
                case TraceTypes.Rs0Max:
                case TraceTypes.Rs1Max:
                case TraceTypes.Rs2Max:
                case TraceTypes.Rs3Max: return TraceSeriesTypes.Max;
                case TraceTypes.PssMin:
                case TraceTypes.SssMin:
                case TraceTypes.RsAvgMin:
                case TraceTypes.RsSumMin:
                case TraceTypes.RsMaxMin:
                case TraceTypes.Rs0Min:
                case TraceTypes.Rs1Min:
                case TraceTypes.Rs2Min:
                case TraceTypes.Rs3Min: return TraceSeriesTypes.Min;
                case TraceTypes.PssMnA:
                case TraceTypes.SssMnA:
                case TraceTypes.RsAvgMnA:
                case TraceTypes.RsSumMnA:
                case TraceTypes.RsMaxMnA:
                case TraceTypes.Rs0MnA:
                case TraceTypes.Rs1MnA:
                case TraceTypes.Rs2MnA:
                case TraceTypes.Rs3MnA: return TraceSeriesTypes.MnA;
                case TraceTypes.PssMxA:
                case TraceTypes.SssMxA:
                case TraceTypes.RsAvgMxA:
                case TraceTypes.RsSumMxA:
                case TraceTypes.RsMaxMxA:
                case TraceTypes.Rs0MxA:
                case TraceTypes.Rs1MxA:
                case TraceTypes.Rs2MxA:
                case TraceTypes.Rs3MxA: return TraceSeriesTypes.MxA;
                case TraceTypes.Std:
                case TraceTypes.MaxPeak:
                case TraceTypes.MaxRMS:
                case TraceTypes.Peak:
                case TraceTypes.RMS:
                case TraceTypes.SpA:
                case TraceTypes.I:
                case TraceTypes.Q:
                case TraceTypes.Detector_Plus_Peak:
                case TraceTypes.Detector_RMS:
                case TraceTypes.Detector_Minus_Peak:
                case TraceTypes.Ref:
                case TraceTypes.StdLte: return TraceSeriesTypes.Unknown;
                default:
                    return TraceSeriesTypes.Unknown;
            }
        }
    }
}
