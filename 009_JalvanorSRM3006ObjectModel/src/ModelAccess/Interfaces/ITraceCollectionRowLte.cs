using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>
    /// LTE匯出格式的資料列
    /// </summary>
    public interface ITraceCollectionRowLte
    {
        /// <summary>
        /// 取得 Cell ID
        /// </summary>
        short CellId { get; }
        /// <summary>
        /// 取得 IsSelected
        /// </summary>
        bool IsSelected { get; }
        /// <summary>
        /// 取得 No Of Antennas
        /// </summary>
        short NoOfAntennas { get; }
        /// <summary>
        /// 取得 PP
        /// </summary>
        float PssAct { get; }
        /// <summary>
        /// 取得 PP
        /// </summary>
        float PssActAnalog { get; }

        /// <summary>
        /// 取得 PP NF flag
        /// </summary>
        NoiseFlag PssActAnalogNF { get; }
        /// <summary>
        /// 取得 PP
        /// </summary>
        float PssActTotal { get; }
        /// <summary>
        /// 取得 P0
        /// </summary>
        float Rs0Act { get; }
        /// <summary>
        /// 取得 P0
        /// </summary>
        float Rs0ActAnalog { get; }

        /// <summary>
        /// 取得 P0 NF flag
        /// </summary>
        NoiseFlag Rs0ActAnalogNF { get; }
        /// <summary>
        /// 取得 P0
        /// </summary>
        float Rs0ActTotal { get; }
        /// <summary>
        /// 取得 P1
        /// </summary>
        float Rs1Act { get; }
        /// <summary>
        /// 取得 P1
        /// </summary>
        float Rs1ActAnalog { get; }

        /// <summary>
        /// 取得 P1 NF flag
        /// </summary>
        NoiseFlag Rs1ActAnalogNF { get; }
        /// <summary>
        /// 取得 P1
        /// </summary>
        float Rs1ActTotal { get; }
        /// <summary>
        /// 取得 P2
        /// </summary>
        float Rs2Act { get; }
        /// <summary>
        /// 取得 P2
        /// </summary>
        float Rs2ActAnalog { get; }

        /// <summary>
        /// 取得 P2 NF flag
        /// </summary>
        NoiseFlag Rs2ActAnalogNF { get; }
        /// <summary>
        /// 取得 P2
        /// </summary>
        float Rs2ActTotal { get; }
        /// <summary>
        /// 取得 P3
        /// </summary>
        float Rs3Act { get; }
        /// <summary>
        /// 取得 P3
        /// </summary>
        float Rs3ActAnalog { get; }

        /// <summary>
        /// 取得 P3 NF flag
        /// </summary>
        NoiseFlag Rs3ActAnalogNF { get; }
        /// <summary>
        /// 取得 P3
        /// </summary>
        float Rs3ActTotal { get; }
        /// <summary>
        /// 取得 PAvg
        /// </summary>
        float RsAvgAct { get; }
        /// <summary>
        /// 取得 PAvg
        /// </summary>
        float RsAvgActAnalog { get; }

        /// <summary>
        /// 取得 PAvg NF flag
        /// </summary>
        NoiseFlag RsAvgActAnalogNF { get; }
        /// <summary>
        /// 取得 PAvg
        /// </summary>
        float RsAvgActTotal { get; }
        /// <summary>
        /// 取得 PMax
        /// </summary>
        float RsMaxAct { get; }
        /// <summary>
        /// 取得 PMax
        /// </summary>
        float RsMaxActAnalog { get; }

        /// <summary>
        /// 取得 PMax NF flag
        /// </summary>
        NoiseFlag RsMaxActAnalogNF { get; }
        /// <summary>
        /// 取得 PMax
        /// </summary>
        float RsMaxActTotal { get; }
        /// <summary>
        /// 取得 PSum
        /// </summary>
        float RsSumAct { get; }
        /// <summary>
        /// 取得 PSum
        /// </summary>
        float RsSumActAnalog { get; }

        /// <summary>
        /// 取得 PSum NF flag
        /// </summary>
        NoiseFlag RsSumActAnalogNF { get; }
        /// <summary>
        /// 取得 PSum
        /// </summary>
        float RsSumActTotal { get; }
        /// <summary>
        /// 取得 PS
        /// </summary>
        float SssAct { get; }
        /// <summary>
        /// 取得 PS
        /// </summary>
        float SssActAnalog { get; }

        /// <summary>
        /// 取得 PS NF flag
        /// </summary>
        NoiseFlag SssActAnalogNF { get; }
        /// <summary>
        /// 取得 PS
        /// </summary>
        float SssActTotal { get; }
        /// <summary>
        /// 取得 PP Avg
        /// </summary>
        float PssAvg { get; }
        /// <summary>
        /// 取得 PP Avg
        /// </summary>
        float PssAvgAnalog { get; }

        /// <summary>
        /// 取得 PP Avg NF flag
        /// </summary>
        NoiseFlag PssAvgAnalogNF { get; }
        /// <summary>
        /// 取得 PP Avg
        /// </summary>
        float PssAvgTotal { get; }
        /// <summary>
        /// 取得 P0 Avg
        /// </summary>
        float Rs0Avg { get; }
        /// <summary>
        /// 取得 P0 Avg
        /// </summary>
        float Rs0AvgAnalog { get; }

        /// <summary>
        /// 取得 P0 Avg NF flag
        /// </summary>
        NoiseFlag Rs0AvgAnalogNF { get; }
        /// <summary>
        /// 取得 P0 Avg
        /// </summary>
        float Rs0AvgTotal { get; }
        /// <summary>
        /// 取得 P1 Avg
        /// </summary>
        float Rs1Avg { get; }
        /// <summary>
        /// 取得 P1 Avg
        /// </summary>
        float Rs1AvgAnalog { get; }

        /// <summary>
        /// 取得 P1 Avg NF flag
        /// </summary>
        NoiseFlag Rs1AvgAnalogNF { get; }
        /// <summary>
        /// 取得 P1 Avg
        /// </summary>
        float Rs1AvgTotal { get; }
        /// <summary>
        /// 取得 P2 Avg
        /// </summary>
        float Rs2Avg { get; }
        /// <summary>
        /// 取得 P2 Avg
        /// </summary>
        float Rs2AvgAnalog { get; }

        /// <summary>
        /// 取得 P2 Avg NF flag
        /// </summary>
        NoiseFlag Rs2AvgAnalogNF { get; }
        /// <summary>
        /// 取得 P2 Avg
        /// </summary>
        float Rs2AvgTotal { get; }
        /// <summary>
        /// 取得 P3 Avg
        /// </summary>
        float Rs3Avg { get; }
        /// <summary>
        /// 取得 P3 Avg
        /// </summary>
        float Rs3AvgAnalog { get; }

        /// <summary>
        /// 取得 P3 Avg NF flag
        /// </summary>
        NoiseFlag Rs3AvgAnalogNF { get; }
        /// <summary>
        /// 取得 P3 Avg
        /// </summary>
        float Rs3AvgTotal { get; }
        /// <summary>
        /// 取得 PAvg Avg
        /// </summary>
        float RsAvgAvg { get; }
        /// <summary>
        /// 取得 PAvg Avg
        /// </summary>
        float RsAvgAvgAnalog { get; }

        /// <summary>
        /// 取得 PAvg Avg NF flag
        /// </summary>
        NoiseFlag RsAvgAvgAnalogNF { get; }
        /// <summary>
        /// 取得 PAvg Avg
        /// </summary>
        float RsAvgAvgTotal { get; }
        /// <summary>
        /// 取得 PMax Avg
        /// </summary>
        float RsMaxAvg { get; }
        /// <summary>
        /// 取得 PMax Avg
        /// </summary>
        float RsMaxAvgAnalog { get; }

        /// <summary>
        /// 取得 PMax Avg NF flag
        /// </summary>
        NoiseFlag RsMaxAvgAnalogNF { get; }
        /// <summary>
        /// 取得 PMax Avg
        /// </summary>
        float RsMaxAvgTotal { get; }
        /// <summary>
        /// 取得 PSum Avg
        /// </summary>
        float RsSumAvg { get; }
        /// <summary>
        /// 取得 PSum Avg
        /// </summary>
        float RsSumAvgAnalog { get; }

        /// <summary>
        /// 取得 PSum Avg NF flag
        /// </summary>
        NoiseFlag RsSumAvgAnalogNF { get; }
        /// <summary>
        /// 取得 PSum Avg
        /// </summary>
        float RsSumAvgTotal { get; }
        /// <summary>
        /// 取得 PS Avg
        /// </summary>
        float SssAvg { get; }
        /// <summary>
        /// 取得 PS Avg
        /// </summary>
        float SssAvgAnalog { get; }

        /// <summary>
        /// 取得 PS Avg NF flag
        /// </summary>
        NoiseFlag SssAvgAnalogNF { get; }
        /// <summary>
        /// 取得 PS Avg
        /// </summary>
        float SssAvgTotal { get; }
        /// <summary>
        /// 取得 PP Max
        /// </summary>
        float PssMax { get; }
        /// <summary>
        /// 取得 PP Max
        /// </summary>
        float PssMaxAnalog { get; }

        /// <summary>
        /// 取得 PP Max NF flag
        /// </summary>
        NoiseFlag PssMaxAnalogNF { get; }
        /// <summary>
        /// 取得 PP Max
        /// </summary>
        float PssMaxTotal { get; }
        /// <summary>
        /// 取得 P0 Max
        /// </summary>
        float Rs0Max { get; }
        /// <summary>
        /// 取得 P0 Max
        /// </summary>
        float Rs0MaxAnalog { get; }

        /// <summary>
        /// 取得 P0 Max NF flag
        /// </summary>
        NoiseFlag Rs0MaxAnalogNF { get; }
        /// <summary>
        /// 取得 P0 Max
        /// </summary>
        float Rs0MaxTotal { get; }
        /// <summary>
        /// 取得 P1 Max
        /// </summary>
        float Rs1Max { get; }
        /// <summary>
        /// 取得 P1 Max
        /// </summary>
        float Rs1MaxAnalog { get; }

        /// <summary>
        /// 取得 P1 Max NF flag
        /// </summary>
        NoiseFlag Rs1MaxAnalogNF { get; }
        /// <summary>
        /// 取得 P1 Max
        /// </summary>
        float Rs1MaxTotal { get; }
        /// <summary>
        /// 取得 P2 Max
        /// </summary>
        float Rs2Max { get; }
        /// <summary>
        /// 取得 P2 Max
        /// </summary>
        float Rs2MaxAnalog { get; }

        /// <summary>
        /// 取得 P2 Max NF flag
        /// </summary>
        NoiseFlag Rs2MaxAnalogNF { get; }
        /// <summary>
        /// 取得 P2 Max
        /// </summary>
        float Rs2MaxTotal { get; }
        /// <summary>
        /// 取得 P3 Max
        /// </summary>
        float Rs3Max { get; }
        /// <summary>
        /// 取得 P3 Max
        /// </summary>
        float Rs3MaxAnalog { get; }

        /// <summary>
        /// 取得 P3 Max NF flag
        /// </summary>
        NoiseFlag Rs3MaxAnalogNF { get; }
        /// <summary>
        /// 取得 P3 Max
        /// </summary>
        float Rs3MaxTotal { get; }
        /// <summary>
        /// 取得 PAvg Max
        /// </summary>
        float RsAvgMax { get; }
        /// <summary>
        /// 取得 PAvg Max
        /// </summary>
        float RsAvgMaxAnalog { get; }

        /// <summary>
        /// 取得 PAvg Max NF flag
        /// </summary>
        NoiseFlag RsAvgMaxAnalogNF { get; }
        /// <summary>
        /// 取得 PAvg Max
        /// </summary>
        float RsAvgMaxTotal { get; }
        /// <summary>
        /// 取得 PMax Max
        /// </summary>
        float RsMaxMax { get; }
        /// <summary>
        /// 取得 PMax Max
        /// </summary>
        float RsMaxMaxAnalog { get; }

        /// <summary>
        /// 取得 PMax Max NF flag
        /// </summary>
        NoiseFlag RsMaxMaxAnalogNF { get; }
        /// <summary>
        /// 取得 PMax Max
        /// </summary>
        float RsMaxMaxTotal { get; }
        /// <summary>
        /// 取得 PSum Max
        /// </summary>
        float RsSumMax { get; }
        /// <summary>
        /// 取得 PSum Max
        /// </summary>
        float RsSumMaxAnalog { get; }

        /// <summary>
        /// 取得 PSum Max NF flag
        /// </summary>
        NoiseFlag RsSumMaxAnalogNF { get; }
        /// <summary>
        /// 取得 PSum Max
        /// </summary>
        float RsSumMaxTotal { get; }
        /// <summary>
        /// 取得 PS Max
        /// </summary>
        float SssMax { get; }
        /// <summary>
        /// 取得 PS Max
        /// </summary>
        float SssMaxAnalog { get; }

        /// <summary>
        /// 取得 PS Max NF flag
        /// </summary>
        NoiseFlag SssMaxAnalogNF { get; }
        /// <summary>
        /// 取得 PS Max
        /// </summary>
        float SssMaxTotal { get; }
        /// <summary>
        /// 取得 PP Min
        /// </summary>
        float PssMin { get; }
        /// <summary>
        /// 取得 PP Min
        /// </summary>
        float PssMinAnalog { get; }

        /// <summary>
        /// 取得 PP Min NF flag
        /// </summary>
        NoiseFlag PssMinAnalogNF { get; }
        /// <summary>
        /// 取得 PP Min
        /// </summary>
        float PssMinTotal { get; }
        /// <summary>
        /// 取得 P0 Min
        /// </summary>
        float Rs0Min { get; }
        /// <summary>
        /// 取得 P0 Min
        /// </summary>
        float Rs0MinAnalog { get; }

        /// <summary>
        /// 取得 P0 Min NF flag
        /// </summary>
        NoiseFlag Rs0MinAnalogNF { get; }
        /// <summary>
        /// 取得 P0 Min
        /// </summary>
        float Rs0MinTotal { get; }
        /// <summary>
        /// 取得 P1 Min
        /// </summary>
        float Rs1Min { get; }
        /// <summary>
        /// 取得 P1 Min
        /// </summary>
        float Rs1MinAnalog { get; }

        /// <summary>
        /// 取得 P1 Min NF flag
        /// </summary>
        NoiseFlag Rs1MinAnalogNF { get; }
        /// <summary>
        /// 取得 P1 Min
        /// </summary>
        float Rs1MinTotal { get; }
        /// <summary>
        /// 取得 P2 Min
        /// </summary>
        float Rs2Min { get; }
        /// <summary>
        /// 取得 P2 Min
        /// </summary>
        float Rs2MinAnalog { get; }

        /// <summary>
        /// 取得 P2 Min NF flag
        /// </summary>
        NoiseFlag Rs2MinAnalogNF { get; }
        /// <summary>
        /// 取得 P2 Min
        /// </summary>
        float Rs2MinTotal { get; }
        /// <summary>
        /// 取得 P3 Min
        /// </summary>
        float Rs3Min { get; }
        /// <summary>
        /// 取得 P3 Min
        /// </summary>
        float Rs3MinAnalog { get; }

        /// <summary>
        /// 取得 P3 Min NF flag
        /// </summary>
        NoiseFlag Rs3MinAnalogNF { get; }
        /// <summary>
        /// 取得 P3 Min
        /// </summary>
        float Rs3MinTotal { get; }
        /// <summary>
        /// 取得 PAvg Min
        /// </summary>
        float RsAvgMin { get; }
        /// <summary>
        /// 取得 PAvg Min
        /// </summary>
        float RsAvgMinAnalog { get; }

        /// <summary>
        /// 取得 PAvg Min NF flag
        /// </summary>
        NoiseFlag RsAvgMinAnalogNF { get; }
        /// <summary>
        /// 取得 PAvg Min
        /// </summary>
        float RsAvgMinTotal { get; }
        /// <summary>
        /// 取得 PMax Min
        /// </summary>
        float RsMaxMin { get; }
        /// <summary>
        /// 取得 PMax Min
        /// </summary>
        float RsMaxMinAnalog { get; }

        /// <summary>
        /// 取得 PMax Min NF flag
        /// </summary>
        NoiseFlag RsMaxMinAnalogNF { get; }
        /// <summary>
        /// 取得 PMax Min
        /// </summary>
        float RsMaxMinTotal { get; }
        /// <summary>
        /// 取得 PSum Min
        /// </summary>
        float RsSumMin { get; }
        /// <summary>
        /// 取得 PSum Min
        /// </summary>
        float RsSumMinAnalog { get; }

        /// <summary>
        /// 取得 PSum Min NF flag
        /// </summary>
        NoiseFlag RsSumMinAnalogNF { get; }
        /// <summary>
        /// 取得 PSum Min
        /// </summary>
        float RsSumMinTotal { get; }
        /// <summary>
        /// 取得 PS Min
        /// </summary>
        float SssMin { get; }
        /// <summary>
        /// 取得 PS Min
        /// </summary>
        float SssMinAnalog { get; }

        /// <summary>
        /// 取得 PS Min NF flag
        /// </summary>
        NoiseFlag SssMinAnalogNF { get; }
        /// <summary>
        /// 取得 PS Min
        /// </summary>
        float SssMinTotal { get; }
        /// <summary>
        /// 取得 PP MnA
        /// </summary>
        float PssMnA { get; }
        /// <summary>
        /// 取得 PP MnA
        /// </summary>
        float PssMnA_Analog { get; }

        /// <summary>
        /// 取得 PP MnA NF flag
        /// </summary>
        NoiseFlag PssMnA_AnalogNF { get; }
        /// <summary>
        /// 取得 PP MnA
        /// </summary>
        float PssMnATotal { get; }
        /// <summary>
        /// 取得 P0 MnA
        /// </summary>
        float Rs0MnA { get; }
        /// <summary>
        /// 取得 P0 MnA
        /// </summary>
        float Rs0MnA_Analog { get; }

        /// <summary>
        /// 取得 P0 MnA NF flag
        /// </summary>
        NoiseFlag Rs0MnA_AnalogNF { get; }
        /// <summary>
        /// 取得 P0 MnA
        /// </summary>
        float Rs0MnATotal { get; }
        /// <summary>
        /// 取得 P1 MnA
        /// </summary>
        float Rs1MnA { get; }
        /// <summary>
        /// 取得 P1 MnA
        /// </summary>
        float Rs1MnA_Analog { get; }

        /// <summary>
        /// 取得 P1 MnA NF flag
        /// </summary>
        NoiseFlag Rs1MnA_AnalogNF { get; }
        /// <summary>
        /// 取得 P1 MnA
        /// </summary>
        float Rs1MnATotal { get; }
        /// <summary>
        /// 取得 P2 MnA
        /// </summary>
        float Rs2MnA { get; }
        /// <summary>
        /// 取得 P2 MnA
        /// </summary>
        float Rs2MnA_Analog { get; }

        /// <summary>
        /// 取得 P2 MnA NF flag
        /// </summary>
        NoiseFlag Rs2MnA_AnalogNF { get; }
        /// <summary>
        /// 取得 P2 MnA
        /// </summary>
        float Rs2MnATotal { get; }
        /// <summary>
        /// 取得 P3 MnA
        /// </summary>
        float Rs3MnA { get; }
        /// <summary>
        /// 取得 P3 MnA
        /// </summary>
        float Rs3MnA_Analog { get; }

        /// <summary>
        /// 取得 P3 MnA NF flag
        /// </summary>
        NoiseFlag Rs3MnA_AnalogNF { get; }
        /// <summary>
        /// 取得 P3 MnA
        /// </summary>
        float Rs3MnATotal { get; }
        /// <summary>
        /// 取得 PAvg MnA
        /// </summary>
        float RsAvgMnA { get; }
        /// <summary>
        /// 取得 PAvg MnA
        /// </summary>
        float RsAvgMnA_Analog { get; }

        /// <summary>
        /// 取得 PAvg MnA NF flag
        /// </summary>
        NoiseFlag RsAvgMnA_AnalogNF { get; }
        /// <summary>
        /// 取得 PAvg MnA
        /// </summary>
        float RsAvgMnATotal { get; }
        /// <summary>
        /// 取得 PMax MnA
        /// </summary>
        float RsMaxMnA { get; }
        /// <summary>
        /// 取得 PMax MnA
        /// </summary>
        float RsMaxMnA_Analog { get; }

        /// <summary>
        /// 取得 PMax MnA NF flag
        /// </summary>
        NoiseFlag RsMaxMnA_AnalogNF { get; }
        /// <summary>
        /// 取得 PMax MnA
        /// </summary>
        float RsMaxMnATotal { get; }
        /// <summary>
        /// 取得 PSum MnA
        /// </summary>
        float RsSumMnA { get; }
        /// <summary>
        /// 取得 PSum MnA
        /// </summary>
        float RsSumMnA_Analog { get; }

        /// <summary>
        /// 取得 PSum MnA NF flag
        /// </summary>
        NoiseFlag RsSumMnA_AnalogNF { get; }
        /// <summary>
        /// 取得 PSum MnA
        /// </summary>
        float RsSumMnATotal { get; }
        /// <summary>
        /// 取得 PS MnA
        /// </summary>
        float SssMnA { get; }
        /// <summary>
        /// 取得 PS MnA
        /// </summary>
        float SssMnA_Analog { get; }

        /// <summary>
        /// 取得 PS MnA NF flag
        /// </summary>
        NoiseFlag SssMnA_AnalogNF { get; }
        /// <summary>
        /// 取得 PS MnA
        /// </summary>
        float SssMnATotal { get; }
        /// <summary>
        /// 取得 PP MxA
        /// </summary>
        float PssMxA { get; }
        /// <summary>
        /// 取得 PP MxA
        /// </summary>
        float PssMxA_Analog { get; }

        /// <summary>
        /// 取得 PP MxA NF flag
        /// </summary>
        NoiseFlag PssMxA_AnalogNF { get; }
        /// <summary>
        /// 取得 PP MxA
        /// </summary>
        float PssMxATotal { get; }
        /// <summary>
        /// 取得 P0 MxA
        /// </summary>
        float Rs0MxA { get; }
        /// <summary>
        /// 取得 P0 MxA
        /// </summary>
        float Rs0MxA_Analog { get; }

        /// <summary>
        /// 取得 P0 MxA NF flag
        /// </summary>
        NoiseFlag Rs0MxA_AnalogNF { get; }
        /// <summary>
        /// 取得 P0 MxA
        /// </summary>
        float Rs0MxATotal { get; }
        /// <summary>
        /// 取得 P1 MxA
        /// </summary>
        float Rs1MxA { get; }
        /// <summary>
        /// 取得 P1 MxA
        /// </summary>
        float Rs1MxA_Analog { get; }

        /// <summary>
        /// 取得 P1 MxA NF flag
        /// </summary>
        NoiseFlag Rs1MxA_AnalogNF { get; }
        /// <summary>
        /// 取得 P1 MxA
        /// </summary>
        float Rs1MxATotal { get; }
        /// <summary>
        /// 取得 P2 MxA
        /// </summary>
        float Rs2MxA { get; }
        /// <summary>
        /// 取得 P2 MxA
        /// </summary>
        float Rs2MxA_Analog { get; }

        /// <summary>
        /// 取得 P2 MxA NF flag
        /// </summary>
        NoiseFlag Rs2MxA_AnalogNF { get; }
        /// <summary>
        /// 取得 P2 MxA
        /// </summary>
        float Rs2MxATotal { get; }
        /// <summary>
        /// 取得 P3 MxA
        /// </summary>
        float Rs3MxA { get; }
        /// <summary>
        /// 取得 P3 MxA
        /// </summary>
        float Rs3MxA_Analog { get; }

        /// <summary>
        /// 取得 P3 MxA NF flag
        /// </summary>
        NoiseFlag Rs3MxA_AnalogNF { get; }
        /// <summary>
        /// 取得 P3 MxA
        /// </summary>
        float Rs3MxATotal { get; }
        /// <summary>
        /// 取得 PAvg MxA
        /// </summary>
        float RsAvgMxA { get; }
        /// <summary>
        /// 取得 PAvg MxA
        /// </summary>
        float RsAvgMxA_Analog { get; }

        /// <summary>
        /// 取得 PAvg MxA NF flag
        /// </summary>
        NoiseFlag RsAvgMxA_AnalogNF { get; }
        /// <summary>
        /// 取得 PAvg MxA
        /// </summary>
        float RsAvgMxATotal { get; }
        /// <summary>
        /// 取得 PMax MxA
        /// </summary>
        float RsMaxMxA { get; }
        /// <summary>
        /// 取得 PMax MxA
        /// </summary>
        float RsMaxMxA_Analog { get; }

        /// <summary>
        /// 取得 PMax MxA NF flag
        /// </summary>
        NoiseFlag RsMaxMxA_AnalogNF { get; }
        /// <summary>
        /// 取得 PMax MxA
        /// </summary>
        float RsMaxMxATotal { get; }
        /// <summary>
        /// 取得 PSum MxA
        /// </summary>
        float RsSumMxA { get; }
        /// <summary>
        /// 取得 PSum MxA
        /// </summary>
        float RsSumMxA_Analog { get; }

        /// <summary>
        /// 取得 PSum MxA NF flag
        /// </summary>
        NoiseFlag RsSumMxA_AnalogNF { get; }
        /// <summary>
        /// 取得 PSum MxA
        /// </summary>
        float RsSumMxATotal { get; }
        /// <summary>
        /// 取得 PS MxA
        /// </summary>
        float SssMxA { get; }
        /// <summary>
        /// 取得 PS MxA
        /// </summary>
        float SssMxA_Analog { get; }

        /// <summary>
        /// 取得 PS MxA NF flag
        /// </summary>
        NoiseFlag SssMxA_AnalogNF { get; }
        /// <summary>
        /// 取得 PS MxA
        /// </summary>
        float SssMxATotal { get; }
        /// <summary>
        /// 取得 STD LTE
        /// </summary>
        float StdLte { get; }
        /// <summary>
        /// 取得 STD LTE
        /// </summary>
        float StdLteAnalog { get; }

        /// <summary>
        /// 取得 STD LTE NF flag
        /// </summary>
        NoiseFlag StdLteAnalogNF { get; }
        /// <summary>
        /// 取得 STD LTE
        /// </summary>
        float StdLteTotal { get; }
    }
}
