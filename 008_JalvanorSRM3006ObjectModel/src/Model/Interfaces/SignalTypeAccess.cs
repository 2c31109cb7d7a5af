/*
 * Sorts trace types into the signal they belong to, and translates one signal-type enum into
 * another. GetSignalType is an extension method on TraceTypes. It folds each of the 73 trace types
 * it names into one SignalTypes group, so a value that TraceTypeConvert.GetTraceTypes produced can
 * be classified next. GetSignalTypeFromTzm matches SignalType members to the SignalTypes members
 * of the same name. Both methods are stateless lookups, so they can be called in any order and
 * from any thread.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    public static class SignalTypeAccess
    {

        /// <summary>
        /// ermittelt den spzifischen Signaltyp LTE aus dem TraceType
        /// unter Berücksichtigung der Basic-Typen
        /// </summary>
        /// <param name="aTraceType">TraceType</param>
        /// <returns>Signaltyp</returns>
        public static SignalTypes GetSignalType(this TraceTypes aTraceType)
        {
            TraceTypes traceType = aTraceType;

            // Only the prefix decides the group. Each of the nine prefixed families comes in the
            // six statistics Act, Max, MxA, Avg, MnA and Min, and all six land in the same group.
            // For example, Rs2MnA and Rs2Act both return Rs2, and PssMax returns Pss.
            switch (traceType)
            {
                case TraceTypes.Act:
                case TraceTypes.Max:
                case TraceTypes.MxA:
                case TraceTypes.Avg:
                case TraceTypes.MnA:
                case TraceTypes.Min:
                    return SignalTypes.Basic;

                // This second list also returns Basic, so separating it from the list above
                // changes no result. StdLte is classified here as Basic, not as one of the
                // prefixed groups.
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
                case TraceTypes.StdLte:
                    return SignalTypes.Basic;

                case TraceTypes.PssAct:
                case TraceTypes.PssMax:
                case TraceTypes.PssMxA:
                case TraceTypes.PssAvg:
                case TraceTypes.PssMnA:
                case TraceTypes.PssMin:
                    return SignalTypes.Pss;

                case TraceTypes.Rs0Act:
                case TraceTypes.Rs0Max:
                case TraceTypes.Rs0MxA:
                case TraceTypes.Rs0Avg:
                case TraceTypes.Rs0MnA:
                case TraceTypes.Rs0Min:
                    return SignalTypes.Rs0;

                case TraceTypes.Rs1Act:
                case TraceTypes.Rs1Max:
                case TraceTypes.Rs1MxA:
                case TraceTypes.Rs1Avg:
                case TraceTypes.Rs1MnA:
                case TraceTypes.Rs1Min:
                    return SignalTypes.Rs1;

                case TraceTypes.Rs2Act:
                case TraceTypes.Rs2Max:
                case TraceTypes.Rs2MxA:
                case TraceTypes.Rs2Avg:
                case TraceTypes.Rs2MnA:
                case TraceTypes.Rs2Min:
                    return SignalTypes.Rs2;

                case TraceTypes.Rs3Act:
                case TraceTypes.Rs3Max:
                case TraceTypes.Rs3MxA:
                case TraceTypes.Rs3Avg:
                case TraceTypes.Rs3MnA:
                case TraceTypes.Rs3Min:
                    return SignalTypes.Rs3;

                // RsAvg, RsMax and RsSum are groups of their own and are not folded into Rs0 to
                // Rs3 or into Basic, so RsAvgMax returns RsAvg.
                case TraceTypes.RsAvgAct:
                case TraceTypes.RsAvgMax:
                case TraceTypes.RsAvgMxA:
                case TraceTypes.RsAvgAvg:
                case TraceTypes.RsAvgMnA:
                case TraceTypes.RsAvgMin:
                    return SignalTypes.RsAvg;

                case TraceTypes.RsMaxAct:
                case TraceTypes.RsMaxMax:
                case TraceTypes.RsMaxMxA:
                case TraceTypes.RsMaxAvg:
                case TraceTypes.RsMaxMnA:
                case TraceTypes.RsMaxMin:
                    return SignalTypes.RsMax;

                case TraceTypes.RsSumAct:
                case TraceTypes.RsSumMax:
                case TraceTypes.RsSumMxA:
                case TraceTypes.RsSumAvg:
                case TraceTypes.RsSumMnA:
                case TraceTypes.RsSumMin:
                    return SignalTypes.RsSum;

                case TraceTypes.SssAct:
                case TraceTypes.SssMax:
                case TraceTypes.SssMxA:
                case TraceTypes.SssAvg:
                case TraceTypes.SssMnA:
                case TraceTypes.SssMin:
                    return SignalTypes.Sss;
            }

            // Any value that no case names ends up as Unknown. That includes a member added to
            // TraceTypes without a matching case here, and an integer cast to the enum. A new
            // trace type therefore needs a case here to be classified.
            return SignalTypes.Unknown;
        }

        /// <summary>
        /// Matches each of the eleven named SignalType members to the SignalTypes member of the
        /// same name, with no renames. Unlike GetSignalType, it is not an extension method and must
        /// be called through the class.
        /// </summary>
        public static SignalTypes GetSignalTypeFromTzm(SignalType aSignalTypeTzm)
        {
            // Basic is the fallback here, so a SignalType value that no case names returns Basic,
            // whereas GetSignalType falls back to Unknown. That is why Unknown needs its own
            // explicit case below.
            SignalTypes ret = SignalTypes.Basic;

            try
            {
                switch (aSignalTypeTzm)
                {
                    case SignalType.Unknown:
                        ret = SignalTypes.Unknown;
                        break;

                    case SignalType.Basic:
                        ret = SignalTypes.Basic;
                        break;

                    case SignalType.Pss:
                        ret = SignalTypes.Pss;
                        break;

                    case SignalType.Sss:
                        ret = SignalTypes.Sss;
                        break;
                        
                    case SignalType.RsAvg:
                        ret = SignalTypes.RsAvg;
                        break;

                    case SignalType.RsSum:
                        ret = SignalTypes.RsSum;
                        break;

                    case SignalType.RsMax:
                        ret = SignalTypes.RsMax;
                        break;

                    case SignalType.Rs0:
                        ret = SignalTypes.Rs0;
                        break;

                    case SignalType.Rs1:
                        ret = SignalTypes.Rs1;
                        break;

                    case SignalType.Rs2:
                        ret = SignalTypes.Rs2;
                        break;

                    case SignalType.Rs3:
                        ret = SignalTypes.Rs3;
                        break;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }

            // Holds the matched member, or Basic if the switch found no case.
            return ret;
        }
    }
}
