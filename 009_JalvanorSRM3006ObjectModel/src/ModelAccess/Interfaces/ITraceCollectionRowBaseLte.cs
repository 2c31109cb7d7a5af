/*
 * Declares read access to one LTE row of a trace collection: a cell id, a selection flag, an
 * antenna count, and a grid of results. For each of the nine signal prefixes Pss, Rs0 to Rs3,
 * RsAvg, RsMax, RsSum and Sss, and each of the six trace suffixes Act, Avg, Max, Min, MnA and MxA,
 * there is an ITraceValueLte property paired with an IValuesLteAdditional property. That makes 54
 * pairs, plus one StdLte pair. getValue offers a lookup by TraceTypes next to the fixed
 * properties.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>
    /// Extends no other interface, unlike the Safety, SafetyCon, Scope, ScopeHiRes, Spectrum and
    /// Umts row interfaces. It therefore cannot be passed where ITraceCollectionRowBase or
    /// ITraceCollectionRowGeneric is expected, and its getValue stands on its own.
    /// </summary>
    public interface ITraceCollectionRowBaseLte
    {
        /// <summary>
        /// Held as a short, the same width as Code on the UMTS row.
        /// </summary>
        short CellId { get; }
        /// <summary>
        /// Same flag as IsSelected on ITraceCollectionRowBaseUmts.
        /// </summary>
        bool IsSelected { get; }
        short NoOfAntennas { get; }
        /// <summary>
        /// Each ITraceValueLte property is directly followed by an IValuesLteAdditional property
        /// with the same name plus "Additional". Keep both halves in step when adding or renaming a
        /// signal or a trace type.
        /// </summary>
        ITraceValueLte PssAct { get; }
        IValuesLteAdditional PssActAdditional { get; }
        ITraceValueLte Rs0Act { get; }
        IValuesLteAdditional Rs0ActAdditional { get; }
        ITraceValueLte Rs1Act { get; }
        IValuesLteAdditional Rs1ActAdditional { get; }
        ITraceValueLte Rs2Act { get; }
        IValuesLteAdditional Rs2ActAdditional { get; }
        ITraceValueLte Rs3Act { get; }
        IValuesLteAdditional Rs3ActAdditional { get; }
        ITraceValueLte RsAvgAct { get; }
        IValuesLteAdditional RsAvgActAdditional { get; }
        ITraceValueLte RsMaxAct { get; }
        IValuesLteAdditional RsMaxActAdditional { get; }
        ITraceValueLte RsSumAct { get; }
        IValuesLteAdditional RsSumActAdditional { get; }
        ITraceValueLte SssAct { get; }
        IValuesLteAdditional SssActAdditional { get; }
        /// <summary>
        /// The Avg block repeats the nine signals of the Act block in the same order.
        /// </summary>
        ITraceValueLte PssAvg { get; }
        IValuesLteAdditional PssAvgAdditional { get; }
        ITraceValueLte Rs0Avg { get; }
        IValuesLteAdditional Rs0AvgAdditional { get; }
        ITraceValueLte Rs1Avg { get; }
        IValuesLteAdditional Rs1AvgAdditional { get; }
        ITraceValueLte Rs2Avg { get; }
        IValuesLteAdditional Rs2AvgAdditional { get; }
        ITraceValueLte Rs3Avg { get; }
        IValuesLteAdditional Rs3AvgAdditional { get; }
        ITraceValueLte RsAvgAvg { get; }
        IValuesLteAdditional RsAvgAvgAdditional { get; }
        ITraceValueLte RsMaxAvg { get; }
        IValuesLteAdditional RsMaxAvgAdditional { get; }
        ITraceValueLte RsSumAvg { get; }
        IValuesLteAdditional RsSumAvgAdditional { get; }
        ITraceValueLte SssAvg { get; }
        IValuesLteAdditional SssAvgAdditional { get; }
        /// <summary>
        /// The Max block uses the same nine signals and the same order.
        /// </summary>
        ITraceValueLte PssMax { get; }
        IValuesLteAdditional PssMaxAdditional { get; }
        ITraceValueLte Rs0Max { get; }
        IValuesLteAdditional Rs0MaxAdditional { get; }
        ITraceValueLte Rs1Max { get; }
        IValuesLteAdditional Rs1MaxAdditional { get; }
        ITraceValueLte Rs2Max { get; }
        IValuesLteAdditional Rs2MaxAdditional { get; }
        ITraceValueLte Rs3Max { get; }
        IValuesLteAdditional Rs3MaxAdditional { get; }
        ITraceValueLte RsAvgMax { get; }
        IValuesLteAdditional RsAvgMaxAdditional { get; }
        ITraceValueLte RsMaxMax { get; }
        IValuesLteAdditional RsMaxMaxAdditional { get; }
        ITraceValueLte RsSumMax { get; }
        IValuesLteAdditional RsSumMaxAdditional { get; }
        ITraceValueLte SssMax { get; }
        IValuesLteAdditional SssMaxAdditional { get; }
        /// <summary>
        /// The Min block uses the same nine signals and the same order.
        /// </summary>
        ITraceValueLte PssMin { get; }
        IValuesLteAdditional PssMinAdditional { get; }
        ITraceValueLte Rs0Min { get; }
        IValuesLteAdditional Rs0MinAdditional { get; }
        ITraceValueLte Rs1Min { get; }
        IValuesLteAdditional Rs1MinAdditional { get; }
        ITraceValueLte Rs2Min { get; }
        IValuesLteAdditional Rs2MinAdditional { get; }
        ITraceValueLte Rs3Min { get; }
        IValuesLteAdditional Rs3MinAdditional { get; }
        ITraceValueLte RsAvgMin { get; }
        IValuesLteAdditional RsAvgMinAdditional { get; }
        ITraceValueLte RsMaxMin { get; }
        IValuesLteAdditional RsMaxMinAdditional { get; }
        ITraceValueLte RsSumMin { get; }
        IValuesLteAdditional RsSumMinAdditional { get; }
        ITraceValueLte SssMin { get; }
        IValuesLteAdditional SssMinAdditional { get; }
        /// <summary>
        /// The MnA block uses the same nine signals and the same order.
        /// </summary>
        ITraceValueLte PssMnA { get; }
        IValuesLteAdditional PssMnAAdditional { get; }
        ITraceValueLte Rs0MnA { get; }
        IValuesLteAdditional Rs0MnAAdditional { get; }
        ITraceValueLte Rs1MnA { get; }
        IValuesLteAdditional Rs1MnAAdditional { get; }
        ITraceValueLte Rs2MnA { get; }
        IValuesLteAdditional Rs2MnAAdditional { get; }
        ITraceValueLte Rs3MnA { get; }
        IValuesLteAdditional Rs3MnAAdditional { get; }
        ITraceValueLte RsAvgMnA { get; }
        IValuesLteAdditional RsAvgMnAAdditional { get; }
        ITraceValueLte RsMaxMnA { get; }
        IValuesLteAdditional RsMaxMnAAdditional { get; }
        ITraceValueLte RsSumMnA { get; }
        IValuesLteAdditional RsSumMnAAdditional { get; }
        ITraceValueLte SssMnA { get; }
        IValuesLteAdditional SssMnAAdditional { get; }
        /// <summary>
        /// The MxA block, the last of the six per-signal blocks, uses the same nine signals.
        /// </summary>
        ITraceValueLte PssMxA { get; }
        IValuesLteAdditional PssMxAAdditional { get; }
        ITraceValueLte Rs0MxA { get; }
        IValuesLteAdditional Rs0MxAAdditional { get; }
        ITraceValueLte Rs1MxA { get; }
        IValuesLteAdditional Rs1MxAAdditional { get; }
        ITraceValueLte Rs2MxA { get; }
        IValuesLteAdditional Rs2MxAAdditional { get; }
        ITraceValueLte Rs3MxA { get; }
        IValuesLteAdditional Rs3MxAAdditional { get; }
        ITraceValueLte RsAvgMxA { get; }
        IValuesLteAdditional RsAvgMxAAdditional { get; }
        ITraceValueLte RsMaxMxA { get; }
        IValuesLteAdditional RsMaxMxAAdditional { get; }
        ITraceValueLte RsSumMxA { get; }
        IValuesLteAdditional RsSumMxAAdditional { get; }
        ITraceValueLte SssMxA { get; }
        IValuesLteAdditional SssMxAAdditional { get; }
        /// <summary>
        /// The only pair with no per-signal split, and the only one whose name carries the Lte
        /// suffix.
        /// </summary>
        ITraceValueLte StdLte { get; }
        IValuesLteAdditional StdLteAdditional { get; }

        /// <summary>
        /// Takes a trace type but no signal, so it can return at most one of the nine signal values
        /// for that type. The Additional values are reachable only through the properties above.
        /// </summary>
        ITraceValueLte getValue(TraceTypes aTraceType);
    }
}
