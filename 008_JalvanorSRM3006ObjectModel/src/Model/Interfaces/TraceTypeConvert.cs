using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    /// <summary>
    /// Maps between the application's TraceTypes values and the device-side TraceType values, in
    /// both directions. Every case in one switch has a matching inverse in the other, so a value
    /// converted one way and then back comes out unchanged. When a member is added to either enum,
    /// add it to both switches here and to SignalTypeAccess.GetSignalType. Otherwise the conversion
    /// quietly falls back to the default instead of failing.
    /// </summary>
    public static class TraceTypeConvert
    {
        #region public methods

        /// <summary>
        /// Converts an application curve kind into the device-side kind. Most members keep their
        /// names, but the peak, RMS, detector and LTE reference-signal members are renamed on the
        /// device side (for example MaxPeak becomes PK_MAX and PssAct becomes LteRSRP_Pss_Act). Any
        /// value without a case, including an integer cast into the enum that names no member,
        /// returns Act rather than throwing. A caller cannot tell an unmapped input apart from a
        /// real Act.
        /// </summary>
        public static TraceType GetTraceTypeTzm(TraceTypes aTraceType)
        {
            // Act is the fallback for every input no case matches. Changing this default changes
            // the result for all unmapped values.
            TraceType ret = TraceType.Act;

            try
            {
                switch (aTraceType)
                {
                    case TraceTypes.Act:
                        ret = TraceType.Act;
                        break;

                    case TraceTypes.Max:
                        ret = TraceType.Max;
                        break;

                    case TraceTypes.MxA:
                        ret = TraceType.MxA;
                        break;

                    case TraceTypes.Avg:
                        ret = TraceType.Avg;
                        break;

                    case TraceTypes.MnA:
                        ret = TraceType.MnA;
                        break;

                    case TraceTypes.Min:
                        ret = TraceType.Min;
                        break;

                    case TraceTypes.Std:
                        ret = TraceType.Std;
                        break;

                    // The peak and RMS maxima use different names on each side, and the order of
                    // the words is swapped. GetTraceTypes reverses this pair exactly.
                    case TraceTypes.MaxPeak:
                        ret = TraceType.PK_MAX;
                        break;

                    case TraceTypes.MaxRMS:
                        ret = TraceType.RMS_MAX;
                        break;

                    case TraceTypes.Peak:
                        ret = TraceType.PK;
                        break;

                    case TraceTypes.RMS:
                        ret = TraceType.RMS;
                        break;

                    case TraceTypes.SpA:
                        ret = TraceType.SpA;
                        break;

                    case TraceTypes.I:
                        ret = TraceType.I;
                        break;

                    case TraceTypes.Q:
                        ret = TraceType.Q;
                        break;

                    // The detector names differ between the two enums. Plus_Peak maps to PeakPlus
                    // and Minus_Peak maps to PeakMinus, so the sign goes with the matching member
                    // and not by the order of the words.
                    case TraceTypes.Detector_Plus_Peak:
                        ret = TraceType.Detector_PeakPlus;
                        break;

                    case TraceTypes.Detector_RMS:
                        ret = TraceType.Detector_RMS;
                        break;

                    case TraceTypes.Detector_Minus_Peak:
                        ret = TraceType.Detector_PeakMinus;
                        break;

                    case TraceTypes.Ref:
                        ret = TraceType.Ref;
                        break;

                    // The LTE curves are laid out as a grid. There are eight signal groups (Pss,
                    // Sss, RsAvg, RsSum, RsMax, Rs0 to Rs3) and six statistics (Act, Avg, Max,
                    // Min, MnA, MxA). Each cell maps to LteRSRP_<group>_<statistic>. With 8 × 6 =
                    // 48 cases, every cell of the grid is covered exactly once.
                    case TraceTypes.PssAct:
                        ret = TraceType.LteRSRP_Pss_Act;
                        break;

                    case TraceTypes.SssAct:
                        ret = TraceType.LteRSRP_Sss_Act;
                        break;

                    // In the application name the group comes first and the statistic second. So
                    // RsAvgAct is group RsAvg with statistic Act, and RsMaxAvg is group RsMax with
                    // statistic Avg. They are not averages of maxima in the sense the names might
                    // suggest on a quick read.
                    case TraceTypes.RsAvgAct:
                        ret = TraceType.LteRSRP_Rs_Avg_Act;
                        break;

                    case TraceTypes.RsSumAct:
                        ret = TraceType.LteRSRP_Rs_Sum_Act;
                        break;

                    case TraceTypes.RsMaxAct:
                        ret = TraceType.LteRSRP_Rs_Max_Act;
                        break;

                    case TraceTypes.Rs0Act:
                        ret = TraceType.LteRSRP_Rs0_Act;
                        break;

                    case TraceTypes.Rs1Act:
                        ret = TraceType.LteRSRP_Rs1_Act;
                        break;

                    case TraceTypes.Rs2Act:
                        ret = TraceType.LteRSRP_Rs2_Act;
                        break;

                    case TraceTypes.Rs3Act:
                        ret = TraceType.LteRSRP_Rs3_Act;
                        break;

                    case TraceTypes.PssAvg:
                        ret = TraceType.LteRSRP_Pss_Avg;
                        break;

                    case TraceTypes.SssAvg:
                        ret = TraceType.LteRSRP_Sss_Avg;
                        break;

                    case TraceTypes.RsAvgAvg:
                        ret = TraceType.LteRSRP_Rs_Avg_Avg;
                        break;

                    case TraceTypes.RsSumAvg:
                        ret = TraceType.LteRSRP_Rs_Sum_Avg;
                        break;

                    case TraceTypes.RsMaxAvg:
                        ret = TraceType.LteRSRP_Rs_Max_Avg;
                        break;

                    case TraceTypes.Rs0Avg:
                        ret = TraceType.LteRSRP_Rs0_Avg;
                        break;

                    case TraceTypes.Rs1Avg:
                        ret = TraceType.LteRSRP_Rs1_Avg;
                        break;

                    case TraceTypes.Rs2Avg:
                        ret = TraceType.LteRSRP_Rs2_Avg;
                        break;

                    case TraceTypes.Rs3Avg:
                        ret = TraceType.LteRSRP_Rs3_Avg;
                        break;

                    case TraceTypes.PssMax:
                        ret = TraceType.LteRSRP_Pss_Max;
                        break;

                    case TraceTypes.SssMax:
                        ret = TraceType.LteRSRP_Sss_Max;
                        break;

                    case TraceTypes.RsAvgMax:
                        ret = TraceType.LteRSRP_Rs_Avg_Max;
                        break;

                    case TraceTypes.RsSumMax:
                        ret = TraceType.LteRSRP_Rs_Sum_Max;
                        break;

                    case TraceTypes.RsMaxMax:
                        ret = TraceType.LteRSRP_Rs_Max_Max;
                        break;

                    case TraceTypes.Rs0Max:
                        ret = TraceType.LteRSRP_Rs0_Max;
                        break;
                    case TraceTypes.Rs1Max:
                        ret = TraceType.LteRSRP_Rs1_Max;
                        break;
                    case TraceTypes.Rs2Max:
                        ret = TraceType.LteRSRP_Rs2_Max;
                        break;
                    case TraceTypes.Rs3Max:
                        ret = TraceType.LteRSRP_Rs3_Max;
                        break;

                    case TraceTypes.PssMin:
                        ret = TraceType.LteRSRP_Pss_Min;
                        break;

                    case TraceTypes.SssMin:
                        ret = TraceType.LteRSRP_Sss_Min;
                        break;

                    case TraceTypes.RsAvgMin:
                        ret = TraceType.LteRSRP_Rs_Avg_Min;
                        break;

                    case TraceTypes.RsSumMin:
                        ret = TraceType.LteRSRP_Rs_Sum_Min;
                        break;

                    case TraceTypes.RsMaxMin:
                        ret = TraceType.LteRSRP_Rs_Max_Min;
                        break;

                    case TraceTypes.Rs0Min:
                        ret = TraceType.LteRSRP_Rs0_Min;
                        break;

                    case TraceTypes.Rs1Min:
                        ret = TraceType.LteRSRP_Rs1_Min;
                        break;

                    case TraceTypes.Rs2Min:
                        ret = TraceType.LteRSRP_Rs2_Min;
                        break;

                    case TraceTypes.Rs3Min:
                        ret = TraceType.LteRSRP_Rs3_Min;
                        break;

                    case TraceTypes.PssMnA:
                        ret = TraceType.LteRSRP_Pss_MnA;
                        break;

                    case TraceTypes.SssMnA:
                        ret = TraceType.LteRSRP_Sss_MnA;
                        break;

                    case TraceTypes.RsAvgMnA:
                        ret = TraceType.LteRSRP_Rs_Avg_MnA;
                        break;

                    case TraceTypes.RsSumMnA:
                        ret = TraceType.LteRSRP_Rs_Sum_MnA;
                        break;

                    case TraceTypes.RsMaxMnA:
                        ret = TraceType.LteRSRP_Rs_Max_MnA;
                        break;

                    case TraceTypes.Rs0MnA:
                        ret = TraceType.LteRSRP_Rs0_MnA;
                        break;

                    case TraceTypes.Rs1MnA:
                        ret = TraceType.LteRSRP_Rs1_MnA;
                        break;

                    case TraceTypes.Rs2MnA:
                        ret = TraceType.LteRSRP_Rs2_MnA;
                        break;

                    case TraceTypes.Rs3MnA:
                        ret = TraceType.LteRSRP_Rs3_MnA;
                        break;

                    case TraceTypes.PssMxA:
                        ret = TraceType.LteRSRP_Pss_MxA;
                        break;

                    case TraceTypes.SssMxA:
                        ret = TraceType.LteRSRP_Sss_MxA;
                        break;

                    case TraceTypes.RsAvgMxA:
                        ret = TraceType.LteRSRP_Rs_Avg_MxA;
                        break;

                    case TraceTypes.RsSumMxA:
                        ret = TraceType.LteRSRP_Rs_Sum_MxA;
                        break;

                    case TraceTypes.RsMaxMxA:
                        ret = TraceType.LteRSRP_Rs_Max_MxA;
                        break;

                    case TraceTypes.Rs0MxA:
                        ret = TraceType.LteRSRP_Rs0_MxA;
                        break;

                    case TraceTypes.Rs1MxA:
                        ret = TraceType.LteRSRP_Rs1_MxA;
                        break;

                    case TraceTypes.Rs2MxA:
                        ret = TraceType.LteRSRP_Rs2_MxA;
                        break;

                    case TraceTypes.Rs3MxA:
                        ret = TraceType.LteRSRP_Rs3_MxA;
                        break;
                    // StdLte is a separate member from Std and maps only to its own counterpart.
                    // It is not an alias of Std, and GetSignalType classes it as Basic.
                    case TraceTypes.StdLte:
                        ret = TraceType.StdLte;
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Inverse of GetTraceTypeTzm. The cases are listed in a different order from the forward
        /// switch, so compare them by member and not by position. An unmapped device value also
        /// returns Act here, so an unknown device curve shows up as the current curve.
        /// </summary>
        public static TraceTypes GetTraceTypes(TraceType aTraceTypeTzm)
        {
            // Same Act fallback as the forward direction. Keeping both defaults equal keeps a
            // round trip of an unmapped value stable at Act.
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

                    // The detector and peak/RMS renames mirror the forward switch. PeakMinus maps
                    // back to Detector_Minus_Peak, PK_MAX to MaxPeak, and RMS_MAX to MaxRMS.
                    case TraceType.Detector_PeakMinus:
                        ret = TraceTypes.Detector_Minus_Peak;
                        break;

                    case TraceType.Detector_PeakPlus:
                        ret = TraceTypes.Detector_Plus_Peak;
                        break;

                    case TraceType.Detector_RMS:
                        ret = TraceTypes.Detector_RMS;
                        break;

                    case TraceType.Max:
                        ret = TraceTypes.Max;
                        break;

                    case TraceType.MxA:
                        ret = TraceTypes.MxA;
                        break;

                    case TraceType.PK_MAX:
                        ret = TraceTypes.MaxPeak;
                        break;

                    case TraceType.RMS_MAX:
                        ret = TraceTypes.MaxRMS;
                        break;

                    case TraceType.Min:
                        ret = TraceTypes.Min;
                        break;

                    case TraceType.MnA:
                        ret = TraceTypes.MnA;
                        break;

                    case TraceType.PK:
                        ret = TraceTypes.Peak;
                        break;

                    case TraceType.Ref:
                        ret = TraceTypes.Ref;
                        break;

                    case TraceType.RMS:
                        ret = TraceTypes.RMS;
                        break;

                    case TraceType.SpA:
                        ret = TraceTypes.SpA;
                        break;

                    case TraceType.Std:
                        ret = TraceTypes.Std;
                        break;

                    case TraceType.I:
                        ret = TraceTypes.I;
                        break;

                    case TraceType.Q:
                        ret = TraceTypes.Q;
                        break;

                    // Reverse of the 48-case LTE grid. Each LteRSRP_<group>_<statistic> maps back
                    // to <group><statistic>, so LteRSRP_Rs_Sum_MnA becomes RsSumMnA.
                    case TraceType.LteRSRP_Pss_Act:
                        ret = TraceTypes.PssAct;
                        break;

                    case TraceType.LteRSRP_Sss_Act:
                        ret = TraceTypes.SssAct;
                        break;

                    case TraceType.LteRSRP_Rs_Avg_Act:
                        ret = TraceTypes.RsAvgAct;
                        break;

                    case TraceType.LteRSRP_Rs_Sum_Act:
                        ret = TraceTypes.RsSumAct;
                        break;

                    case TraceType.LteRSRP_Rs_Max_Act:
                        ret = TraceTypes.RsMaxAct;
                        break;

                    case TraceType.LteRSRP_Rs0_Act:
                        ret = TraceTypes.Rs0Act;
                        break;

                    case TraceType.LteRSRP_Rs1_Act:
                        ret = TraceTypes.Rs1Act;
                        break;

                    case TraceType.LteRSRP_Rs2_Act:
                        ret = TraceTypes.Rs2Act;
                        break;

                    case TraceType.LteRSRP_Rs3_Act:
                        ret = TraceTypes.Rs3Act;
                        break;

                    case TraceType.LteRSRP_Pss_Avg:
                        ret = TraceTypes.PssAvg;
                        break;

                    case TraceType.LteRSRP_Sss_Avg:
                        ret = TraceTypes.SssAvg;
                        break;

                    case TraceType.LteRSRP_Rs_Avg_Avg:
                        ret = TraceTypes.RsAvgAvg;
                        break;

                    case TraceType.LteRSRP_Rs_Sum_Avg:
                        ret = TraceTypes.RsSumAvg;
                        break;

                    case TraceType.LteRSRP_Rs_Max_Avg:
                        ret = TraceTypes.RsMaxAvg;
                        break;

                    case TraceType.LteRSRP_Rs0_Avg:
                        ret = TraceTypes.Rs0Avg;
                        break;

                    case TraceType.LteRSRP_Rs1_Avg:
                        ret = TraceTypes.Rs1Avg;
                        break;

                    case TraceType.LteRSRP_Rs2_Avg:
                        ret = TraceTypes.Rs2Avg;
                        break;

                    case TraceType.LteRSRP_Rs3_Avg:
                        ret = TraceTypes.Rs3Avg;
                        break;

                    case TraceType.LteRSRP_Pss_Max:
                        ret = TraceTypes.PssMax;
                        break;

                    case TraceType.LteRSRP_Sss_Max:
                        ret = TraceTypes.SssMax;
                        break;

                    case TraceType.LteRSRP_Rs_Avg_Max:
                        ret = TraceTypes.RsAvgMax;
                        break;

                    case TraceType.LteRSRP_Rs_Sum_Max:
                        ret = TraceTypes.RsSumMax;
                        break;

                    case TraceType.LteRSRP_Rs_Max_Max:
                        ret = TraceTypes.RsMaxMax;
                        break;

                    case TraceType.LteRSRP_Rs0_Max:
                        ret = TraceTypes.Rs0Max;
                        break;

                    case TraceType.LteRSRP_Rs1_Max:
                        ret = TraceTypes.Rs1Max;
                        break;

                    case TraceType.LteRSRP_Rs2_Max:
                        ret = TraceTypes.Rs2Max;
                        break;

                    case TraceType.LteRSRP_Rs3_Max:
                        ret = TraceTypes.Rs3Max;
                        break;

                    case TraceType.LteRSRP_Pss_Min:
                        ret = TraceTypes.PssMin;
                        break;

                    case TraceType.LteRSRP_Sss_Min:
                        ret = TraceTypes.SssMin;
                        break;

                    case TraceType.LteRSRP_Rs_Avg_Min:
                        ret = TraceTypes.RsAvgMin;
                        break;

                    case TraceType.LteRSRP_Rs_Sum_Min:
                        ret = TraceTypes.RsSumMin;
                        break;

                    case TraceType.LteRSRP_Rs_Max_Min:
                        ret = TraceTypes.RsMaxMin;
                        break;

                    case TraceType.LteRSRP_Rs0_Min:
                        ret = TraceTypes.Rs0Min;
                        break;

                    case TraceType.LteRSRP_Rs1_Min:
                        ret = TraceTypes.Rs1Min;
                        break;

                    case TraceType.LteRSRP_Rs2_Min:
                        ret = TraceTypes.Rs2Min;
                        break;

                    case TraceType.LteRSRP_Rs3_Min:
                        ret = TraceTypes.Rs3Min;
                        break;

                    case TraceType.LteRSRP_Pss_MnA:
                        ret = TraceTypes.PssMnA;
                        break;

                    case TraceType.LteRSRP_Sss_MnA:
                        ret = TraceTypes.SssMnA;
                        break;

                    case TraceType.LteRSRP_Rs_Avg_MnA:
                        ret = TraceTypes.RsAvgMnA;
                        break;

                    case TraceType.LteRSRP_Rs_Sum_MnA:
                        ret = TraceTypes.RsSumMnA;
                        break;

                    case TraceType.LteRSRP_Rs_Max_MnA:
                        ret = TraceTypes.RsMaxMnA;
                        break;

                    case TraceType.LteRSRP_Rs0_MnA:
                        ret = TraceTypes.Rs0MnA;
                        break;

                    case TraceType.LteRSRP_Rs1_MnA:
                        ret = TraceTypes.Rs1MnA;
                        break;

                    case TraceType.LteRSRP_Rs2_MnA:
                        ret = TraceTypes.Rs2MnA;
                        break;

                    case TraceType.LteRSRP_Rs3_MnA:
                        ret = TraceTypes.Rs3MnA;
                        break;

                    case TraceType.LteRSRP_Pss_MxA:
                        ret = TraceTypes.PssMxA;
                        break;

                    case TraceType.LteRSRP_Sss_MxA:
                        ret = TraceTypes.SssMxA;
                        break;

                    case TraceType.LteRSRP_Rs_Avg_MxA:
                        ret = TraceTypes.RsAvgMxA;
                        break;

                    case TraceType.LteRSRP_Rs_Sum_MxA:
                        ret = TraceTypes.RsSumMxA;
                        break;

                    case TraceType.LteRSRP_Rs_Max_MxA:
                        ret = TraceTypes.RsMaxMxA;
                        break;

                    case TraceType.LteRSRP_Rs0_MxA:
                        ret = TraceTypes.Rs0MxA;
                        break;

                    case TraceType.LteRSRP_Rs1_MxA:
                        ret = TraceTypes.Rs1MxA;
                        break;

                    case TraceType.LteRSRP_Rs2_MxA:
                        ret = TraceTypes.Rs2MxA;
                        break;

                    case TraceType.LteRSRP_Rs3_MxA:
                        ret = TraceTypes.Rs3MxA;
                        break;
                    // StdLte returns to StdLte, not to Std, so the two standard curves stay
                    // distinct after a round trip.
                    case TraceType.StdLte:
                        ret = TraceTypes.StdLte;
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }
        #endregion
    }
}
