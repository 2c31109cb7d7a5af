/*
 * Translates trace types in both directions between the TraceTypes enum and the TraceType enum.
 * GetTraceTypeTzm goes from TraceTypes to TraceType, and GetTraceTypes goes back. Each method
 * names the same 73 pairs, so for any of those members GetTraceTypes(GetTraceTypeTzm(x)) returns
 * x. Most pairs share a name, but six unprefixed members are renamed on the TraceType side:
 * MxA/Max_Avg, MnA/Min_Avg, Std/STD, MaxPeak/Max_Peak, MaxRMS/Max_RMS and SpA/SAvg. Both methods
 * are stateless and fall back to Act for unlisted input, so a member added to either enum needs a
 * case in both switches to survive a round trip.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    public static class TraceTypeConvert
    {
        #region public methods

        /// <summary>
        /// Looks up the TraceType paired with a TraceTypes value in a single switch. GetTraceTypes
        /// holds the same pairs the other way round, so a pair added or changed here must be
        /// mirrored there, or the round trip breaks.
        /// </summary>
        public static TraceType GetTraceTypeTzm(TraceTypes aTraceType)
        {
            // Act doubles as the fallback. A TraceTypes value that no case names returns
            // TraceType.Act, exactly as a real Act input would, so the caller cannot tell an
            // unmapped value from Act.
            TraceType ret = TraceType.Act;

            try
            {
                // The cases come in this order: the six unprefixed statistics, then the unprefixed
                // detector, peak, RMS, I/Q and reference traces, then the prefixed traces grouped
                // by statistic (Act, Avg, Max, Min, MnA, MxA). Each of those groups lists the
                // families Pss, Sss, RsAvg, RsSum, RsMax, Rs0, Rs1, Rs2, Rs3, and StdLte comes
                // last. Keeping this order makes gaps easy to spot.
                switch (aTraceType)
                {
                    case TraceTypes.Act:
                        ret = TraceType.Act;
                        break;

                    case TraceTypes.Max:
                        ret = TraceType.Max;
                        break;

                    // MxA is the first of six members whose name changes between the enums: it
                    // becomes Max_Avg, and GetTraceTypes maps Max_Avg back to MxA.
                    case TraceTypes.MxA:
                        ret = TraceType.Max_Avg;
                        break;

                    case TraceTypes.Avg:
                        ret = TraceType.Avg;
                        break;

                    // MnA becomes Min_Avg; the reverse case in GetTraceTypes maps Min_Avg back to
                    // MnA.
                    case TraceTypes.MnA:
                        ret = TraceType.Min_Avg;
                        break;

                    case TraceTypes.Min:
                        ret = TraceType.Min;
                        break;

                    // Std becomes STD, a difference in letter case only, which an enum name still
                    // treats as a different identifier.
                    case TraceTypes.Std:
                        ret = TraceType.STD;
                        break;

                    // MaxPeak and MaxRMS below both gain an underscore, becoming Max_Peak and
                    // Max_RMS.
                    case TraceTypes.MaxPeak:
                        ret = TraceType.Max_Peak;
                        break;

                    case TraceTypes.MaxRMS:
                        ret = TraceType.Max_RMS;
                        break;

                    case TraceTypes.Peak:
                        ret = TraceType.Peak;
                        break;

                    case TraceTypes.RMS:
                        ret = TraceType.RMS;
                        break;

                    // SpA becomes SAvg, the last of the six renamed pairs; from here on every case
                    // keeps its name on both sides.
                    case TraceTypes.SpA:
                        ret = TraceType.SAvg;
                        break;

                    case TraceTypes.I:
                        ret = TraceType.I;
                        break;

                    case TraceTypes.Q:
                        ret = TraceType.Q;
                        break;

                    case TraceTypes.Detector_Plus_Peak:
                        ret = TraceType.Detector_Plus_Peak;
                        break;

                    case TraceTypes.Detector_RMS:
                        ret = TraceType.Detector_RMS;
                        break;

                    case TraceTypes.Detector_Minus_Peak:
                        ret = TraceType.Detector_Minus_Peak;
                        break;

                    case TraceTypes.Ref:
                        ret = TraceType.Ref;
                        break;

                    // The prefixed traces start here, with the Act statistic first for all nine
                    // families. Every pair in this and the following groups has the same name on
                    // both sides, so TraceTypes.Rs0Act gives TraceType.Rs0Act.
                    case TraceTypes.PssAct:
                        ret = TraceType.PssAct;
                        break;

                    case TraceTypes.SssAct:
                        ret = TraceType.SssAct;
                        break;

                    case TraceTypes.RsAvgAct:
                        ret = TraceType.RsAvgAct;
                        break;

                    case TraceTypes.RsSumAct:
                        ret = TraceType.RsSumAct;
                        break;

                    case TraceTypes.RsMaxAct:
                        ret = TraceType.RsMaxAct;
                        break;

                    case TraceTypes.Rs0Act:
                        ret = TraceType.Rs0Act;
                        break;

                    case TraceTypes.Rs1Act:
                        ret = TraceType.Rs1Act;
                        break;

                    case TraceTypes.Rs2Act:
                        ret = TraceType.Rs2Act;
                        break;

                    case TraceTypes.Rs3Act:
                        ret = TraceType.Rs3Act;
                        break;

                    // Avg statistic for the nine families, in the same family order as the Act
                    // group above.
                    case TraceTypes.PssAvg:
                        ret = TraceType.PssAvg;
                        break;

                    case TraceTypes.SssAvg:
                        ret = TraceType.SssAvg;
                        break;

                    case TraceTypes.RsAvgAvg:
                        ret = TraceType.RsAvgAvg;
                        break;

                    case TraceTypes.RsSumAvg:
                        ret = TraceType.RsSumAvg;
                        break;

                    case TraceTypes.RsMaxAvg:
                        ret = TraceType.RsMaxAvg;
                        break;

                    case TraceTypes.Rs0Avg:
                        ret = TraceType.Rs0Avg;
                        break;

                    case TraceTypes.Rs1Avg:
                        ret = TraceType.Rs1Avg;
                        break;

                    case TraceTypes.Rs2Avg:
                        ret = TraceType.Rs2Avg;
                        break;

                    case TraceTypes.Rs3Avg:
                        ret = TraceType.Rs3Avg;
                        break;

                    // Max statistic for the nine families, same family order.
                    case TraceTypes.PssMax:
                        ret = TraceType.PssMax;
                        break;

                    case TraceTypes.SssMax:
                        ret = TraceType.SssMax;
                        break;

                    case TraceTypes.RsAvgMax:
                        ret = TraceType.RsAvgMax;
                        break;

                    case TraceTypes.RsSumMax:
                        ret = TraceType.RsSumMax;
                        break;

                    case TraceTypes.RsMaxMax:
                        ret = TraceType.RsMaxMax;
                        break;

                    case TraceTypes.Rs0Max:
                        ret = TraceType.Rs0Max;
                        break;
                    case TraceTypes.Rs1Max:
                        ret = TraceType.Rs1Max;
                        break;
                    case TraceTypes.Rs2Max:
                        ret = TraceType.Rs2Max;
                        break;
                    case TraceTypes.Rs3Max:
                        ret = TraceType.Rs3Max;
                        break;

                    // Min statistic for the nine families, same family order.
                    case TraceTypes.PssMin:
                        ret = TraceType.PssMin;
                        break;

                    case TraceTypes.SssMin:
                        ret = TraceType.SssMin;
                        break;

                    case TraceTypes.RsAvgMin:
                        ret = TraceType.RsAvgMin;
                        break;

                    case TraceTypes.RsSumMin:
                        ret = TraceType.RsSumMin;
                        break;

                    case TraceTypes.RsMaxMin:
                        ret = TraceType.RsMaxMin;
                        break;

                    case TraceTypes.Rs0Min:
                        ret = TraceType.Rs0Min;
                        break;

                    case TraceTypes.Rs1Min:
                        ret = TraceType.Rs1Min;
                        break;

                    case TraceTypes.Rs2Min:
                        ret = TraceType.Rs2Min;
                        break;

                    case TraceTypes.Rs3Min:
                        ret = TraceType.Rs3Min;
                        break;

                    // MnA statistic. The prefixed names keep MnA (for example PssMnA stays
                    // PssMnA), unlike the unprefixed MnA, which became Min_Avg.
                    case TraceTypes.PssMnA:
                        ret = TraceType.PssMnA;
                        break;

                    case TraceTypes.SssMnA:
                        ret = TraceType.SssMnA;
                        break;

                    case TraceTypes.RsAvgMnA:
                        ret = TraceType.RsAvgMnA;
                        break;

                    case TraceTypes.RsSumMnA:
                        ret = TraceType.RsSumMnA;
                        break;

                    case TraceTypes.RsMaxMnA:
                        ret = TraceType.RsMaxMnA;
                        break;

                    case TraceTypes.Rs0MnA:
                        ret = TraceType.Rs0MnA;
                        break;

                    case TraceTypes.Rs1MnA:
                        ret = TraceType.Rs1MnA;
                        break;

                    case TraceTypes.Rs2MnA:
                        ret = TraceType.Rs2MnA;
                        break;

                    case TraceTypes.Rs3MnA:
                        ret = TraceType.Rs3MnA;
                        break;

                    // MxA statistic. Likewise, PssMxA stays PssMxA, while the unprefixed MxA
                    // became Max_Avg.
                    case TraceTypes.PssMxA:
                        ret = TraceType.PssMxA;
                        break;

                    case TraceTypes.SssMxA:
                        ret = TraceType.SssMxA;
                        break;

                    case TraceTypes.RsAvgMxA:
                        ret = TraceType.RsAvgMxA;
                        break;

                    case TraceTypes.RsSumMxA:
                        ret = TraceType.RsSumMxA;
                        break;

                    case TraceTypes.RsMaxMxA:
                        ret = TraceType.RsMaxMxA;
                        break;

                    case TraceTypes.Rs0MxA:
                        ret = TraceType.Rs0MxA;
                        break;

                    case TraceTypes.Rs1MxA:
                        ret = TraceType.Rs1MxA;
                        break;

                    case TraceTypes.Rs2MxA:
                        ret = TraceType.Rs2MxA;
                        break;

                    case TraceTypes.Rs3MxA:
                        ret = TraceType.Rs3MxA;
                        break;
                    // StdLte comes after the family blocks and keeps its name; GetSignalType
                    // classifies it as Basic, not as a prefixed group.
                    case TraceTypes.StdLte:
                        ret = TraceType.StdLte;
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Holds the paired value, or Act when no case matched.
            return ret;
        }

        /// <summary>
        /// Inverse of GetTraceTypeTzm over the same 73 pairs. For example, TraceType.Max_Avg
        /// returns TraceTypes.MxA, and GetTraceTypeTzm(TraceTypes.MxA) gives Max_Avg back. A round
        /// trip through both methods therefore returns the starting value for every listed member.
        /// </summary>
        public static TraceTypes GetTraceTypes(TraceType aTraceTypeTzm)
        {
            // Act is the fallback for any TraceType that no case names, for example a member added
            // only to that enum. Such a value comes back as TraceTypes.Act, and GetSignalType then
            // classifies it as Basic rather than Unknown, so the gap does not show up downstream.
            TraceTypes ret = TraceTypes.Act;

            try
            {
                switch (aTraceTypeTzm)
                {
                    case TraceType.Act:
                        ret = TraceTypes.Act;
                        break;

                    case TraceType.Avg:
                        ret = TraceTypes.Avg;
                        break;

                    case TraceType.Detector_Minus_Peak:
                        ret = TraceTypes.Detector_Minus_Peak;
                        break;

                    case TraceType.Detector_Plus_Peak:
                        ret = TraceTypes.Detector_Plus_Peak;
                        break;

                    case TraceType.Detector_RMS:
                        ret = TraceTypes.Detector_RMS;
                        break;

                    case TraceType.Max:
                        ret = TraceTypes.Max;
                        break;

                    // Max_Avg goes back to MxA, undoing the first rename in GetTraceTypeTzm.
                    case TraceType.Max_Avg:
                        ret = TraceTypes.MxA;
                        break;

                    // Max_Peak and, next, Max_RMS drop the underscore again, giving MaxPeak and
                    // MaxRMS.
                    case TraceType.Max_Peak:
                        ret = TraceTypes.MaxPeak;
                        break;

                    case TraceType.Max_RMS:
                        ret = TraceTypes.MaxRMS;
                        break;

                    case TraceType.Min:
                        ret = TraceTypes.Min;
                        break;

                    // Min_Avg goes back to MnA.
                    case TraceType.Min_Avg:
                        ret = TraceTypes.MnA;
                        break;

                    case TraceType.Peak:
                        ret = TraceTypes.Peak;
                        break;

                    case TraceType.Ref:
                        ret = TraceTypes.Ref;
                        break;

                    case TraceType.RMS:
                        ret = TraceTypes.RMS;
                        break;

                    // SAvg goes back to SpA, and STD below goes back to Std; together with the
                    // cases above, all six renamed pairs are covered.
                    case TraceType.SAvg:
                        ret = TraceTypes.SpA;
                        break;

                    case TraceType.STD:
                        ret = TraceTypes.Std;
                        break;

                    case TraceType.I:
                        ret = TraceTypes.I;
                        break;

                    case TraceType.Q:
                        ret = TraceTypes.Q;
                        break;

                    // The prefixed traces start here, in the same statistic and family order as in
                    // GetTraceTypeTzm. Comparing the two methods block by block shows whether
                    // every pair has its reverse case.
                    case TraceType.PssAct:
                        ret = TraceTypes.PssAct;
                        break;

                    case TraceType.SssAct:
                        ret = TraceTypes.SssAct;
                        break;

                    case TraceType.RsAvgAct:
                        ret = TraceTypes.RsAvgAct;
                        break;

                    case TraceType.RsSumAct:
                        ret = TraceTypes.RsSumAct;
                        break;

                    case TraceType.RsMaxAct:
                        ret = TraceTypes.RsMaxAct;
                        break;

                    case TraceType.Rs0Act:
                        ret = TraceTypes.Rs0Act;
                        break;

                    case TraceType.Rs1Act:
                        ret = TraceTypes.Rs1Act;
                        break;

                    case TraceType.Rs2Act:
                        ret = TraceTypes.Rs2Act;
                        break;

                    case TraceType.Rs3Act:
                        ret = TraceTypes.Rs3Act;
                        break;

                    // Avg statistic for the nine families.
                    case TraceType.PssAvg:
                        ret = TraceTypes.PssAvg;
                        break;

                    case TraceType.SssAvg:
                        ret = TraceTypes.SssAvg;
                        break;

                    case TraceType.RsAvgAvg:
                        ret = TraceTypes.RsAvgAvg;
                        break;

                    case TraceType.RsSumAvg:
                        ret = TraceTypes.RsSumAvg;
                        break;

                    case TraceType.RsMaxAvg:
                        ret = TraceTypes.RsMaxAvg;
                        break;

                    case TraceType.Rs0Avg:
                        ret = TraceTypes.Rs0Avg;
                        break;

                    case TraceType.Rs1Avg:
                        ret = TraceTypes.Rs1Avg;
                        break;

                    case TraceType.Rs2Avg:
                        ret = TraceTypes.Rs2Avg;
                        break;

                    case TraceType.Rs3Avg:
                        ret = TraceTypes.Rs3Avg;
                        break;

                    // Max statistic for the nine families.
                    case TraceType.PssMax:
                        ret = TraceTypes.PssMax;
                        break;

                    case TraceType.SssMax:
                        ret = TraceTypes.SssMax;
                        break;

                    case TraceType.RsAvgMax:
                        ret = TraceTypes.RsAvgMax;
                        break;

                    case TraceType.RsSumMax:
                        ret = TraceTypes.RsSumMax;
                        break;

                    case TraceType.RsMaxMax:
                        ret = TraceTypes.RsMaxMax;
                        break;

                    case TraceType.Rs0Max:
                        ret = TraceTypes.Rs0Max;
                        break;

                    case TraceType.Rs1Max:
                        ret = TraceTypes.Rs1Max;
                        break;

                    case TraceType.Rs2Max:
                        ret = TraceTypes.Rs2Max;
                        break;

                    case TraceType.Rs3Max:
                        ret = TraceTypes.Rs3Max;
                        break;

                    // Min statistic for the nine families.
                    case TraceType.PssMin:
                        ret = TraceTypes.PssMin;
                        break;

                    case TraceType.SssMin:
                        ret = TraceTypes.SssMin;
                        break;

                    case TraceType.RsAvgMin:
                        ret = TraceTypes.RsAvgMin;
                        break;

                    case TraceType.RsSumMin:
                        ret = TraceTypes.RsSumMin;
                        break;

                    case TraceType.RsMaxMin:
                        ret = TraceTypes.RsMaxMin;
                        break;

                    case TraceType.Rs0Min:
                        ret = TraceTypes.Rs0Min;
                        break;

                    case TraceType.Rs1Min:
                        ret = TraceTypes.Rs1Min;
                        break;

                    case TraceType.Rs2Min:
                        ret = TraceTypes.Rs2Min;
                        break;

                    case TraceType.Rs3Min:
                        ret = TraceTypes.Rs3Min;
                        break;

                    // MnA statistic; the prefixed names keep MnA here too.
                    case TraceType.PssMnA:
                        ret = TraceTypes.PssMnA;
                        break;

                    case TraceType.SssMnA:
                        ret = TraceTypes.SssMnA;
                        break;

                    case TraceType.RsAvgMnA:
                        ret = TraceTypes.RsAvgMnA;
                        break;

                    case TraceType.RsSumMnA:
                        ret = TraceTypes.RsSumMnA;
                        break;

                    case TraceType.RsMaxMnA:
                        ret = TraceTypes.RsMaxMnA;
                        break;

                    case TraceType.Rs0MnA:
                        ret = TraceTypes.Rs0MnA;
                        break;

                    case TraceType.Rs1MnA:
                        ret = TraceTypes.Rs1MnA;
                        break;

                    case TraceType.Rs2MnA:
                        ret = TraceTypes.Rs2MnA;
                        break;

                    case TraceType.Rs3MnA:
                        ret = TraceTypes.Rs3MnA;
                        break;

                    // MxA statistic; the prefixed names keep MxA here too.
                    case TraceType.PssMxA:
                        ret = TraceTypes.PssMxA;
                        break;

                    case TraceType.SssMxA:
                        ret = TraceTypes.SssMxA;
                        break;

                    case TraceType.RsAvgMxA:
                        ret = TraceTypes.RsAvgMxA;
                        break;

                    case TraceType.RsSumMxA:
                        ret = TraceTypes.RsSumMxA;
                        break;

                    case TraceType.RsMaxMxA:
                        ret = TraceTypes.RsMaxMxA;
                        break;

                    case TraceType.Rs0MxA:
                        ret = TraceTypes.Rs0MxA;
                        break;

                    case TraceType.Rs1MxA:
                        ret = TraceTypes.Rs1MxA;
                        break;

                    case TraceType.Rs2MxA:
                        ret = TraceTypes.Rs2MxA;
                        break;

                    case TraceType.Rs3MxA:
                        ret = TraceTypes.Rs3MxA;
                        break;
                    // StdLte maps back to StdLte, which completes the 73 pairs; a TraceType member
                    // with no case above reaches the Act fallback.
                    case TraceType.StdLte:
                        ret = TraceTypes.StdLte;
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Holds the paired value, or TraceTypes.Act when no case matched.
            return ret;
        }
        #endregion
    }
}
