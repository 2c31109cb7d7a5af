/*
 * Exposes one row of a trace collection as a flat set of read-only values. Each getter forwards to
 * a TraceCollectionRowBaseLte built for the same collection and row index, and nothing is computed
 * or cached in this class. The row is fixed at construction, and every later read goes through the
 * base row again. Measured quantities share one four-member pattern: a main value taken from the
 * base member cast to ITraceValueBase<float>, plus an analog value, a noise flag and a total taken
 * from the matching Additional object. Nine signals repeat across six statistic groups, and StdLte
 * follows at the end.
 */
namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
  using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
  using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

  /// <summary>
  /// Implements ITraceCollectionRowLte as a read-through adapter. Its only state is the row index
  /// and the base row object, so it holds no measurement data of its own. Every value a caller sees
  /// is whatever the base row returns at the moment of the call. Adding a member to the interface
  /// means adding one more forwarding getter here in the same form, reading the matching base
  /// member.
  /// </summary>
  public class TraceCollectionRowLte : ITraceCollectionRowLte
  {
    /// <summary>
    /// Holds the row index passed to the constructor, which is the same value handed to the base
    /// row. It is protected so that subclasses can read which row an instance stands for. No member
    /// of this class reads it itself; all lookups go through the base row.
    /// </summary>
    protected int _rowIndex;
    /// <summary>
    /// The base row that every getter delegates to. It is assigned only in the constructor, and
    /// because it is private, subclasses cannot replace it. Each instance is therefore bound to one
    /// collection and one row for its whole lifetime.
    /// </summary>
    private ITraceCollectionRowBaseLte _traceCollectionRowBaseLte;
    
    #region Instanziierung

    /// <summary>
    /// Binds the wrapper to one row. The collection is not stored here; it is handed on to the new
    /// base row together with aRowIndex. This constructor does no range or null check of its own.
    /// Whether a bad index or a null collection fails at construction or on the first property read
    /// depends on TraceCollectionRowBaseLte.
    /// </summary>
    public TraceCollectionRowLte(ITraceCollectionLte aTraceCollection, int aRowIndex)
    {
      _rowIndex = aRowIndex;
      // Each wrapper builds its own base row, and wrappers do not share one. Any state the base
      // row keeps is therefore separate for each wrapper instance, even for two wrappers on the
      // same collection and index.
      _traceCollectionRowBaseLte = new TraceCollectionRowBaseLte(aTraceCollection, aRowIndex);
    }

    #endregion

    #region Interface ITraceCollectionRowLte

    /// <summary>
    /// CellId, IsSelected and NoOfAntennas pass straight through with the types the base row gives.
    /// They use neither the ITraceValueBase&lt;float&gt; cast nor the Additional lookups that the
    /// measurement members below rely on.
    /// </summary>
    public short CellId { get { return _traceCollectionRowBaseLte.CellId; } }
    public bool IsSelected { get { return _traceCollectionRowBaseLte.IsSelected; } }
    public short NoOfAntennas { get { return _traceCollectionRowBaseLte.NoOfAntennas; } }
    /// <summary>
    /// This is the pattern for every main measurement value below. The base member is read, cast to
    /// ITraceValueBase&lt;float&gt; and unwrapped through TraceValue. The cast is checked at run
    /// time: if the object does not implement that interface the read throws InvalidCastException,
    /// and if it is null the TraceValue access throws NullReferenceException. For example, reading
    /// PssAct calls the base PssAct getter, casts the result and returns its float TraceValue,
    /// keeping nothing for the next read.
    /// </summary>
    public float PssAct { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.PssAct).TraceValue; } }
    /// <summary>
    /// The Analog, AnalogNF and Total members of each signal read AnalogValue, AnalogNF and
    /// TotalValue. They read them from the base member named after the signal plus Additional, here
    /// PssActAdditional. Each of the three getters fetches that Additional object on its own. A
    /// caller that reads all three therefore makes three separate base calls rather than one.
    /// </summary>
    public float PssActAnalog { get { return _traceCollectionRowBaseLte.PssActAdditional.AnalogValue; } }
    /// <summary>
    /// The noise flag is returned as the NoiseFlag value the Additional object holds, with no
    /// mapping or default in between. Its meaning is set entirely by the base row and the NoiseFlag
    /// type.
    /// </summary>
    public NoiseFlag PssActAnalogNF { get { return _traceCollectionRowBaseLte.PssActAdditional.AnalogNF; } }
    /// <summary>
    /// The total comes from TotalValue on the Additional object, while PssAct above comes from the
    /// separate base member PssAct. The main value and the total of one signal are thus read from
    /// two different objects, and this class does not check that they agree.
    /// </summary>
    public float PssActTotal { get { return _traceCollectionRowBaseLte.PssActAdditional.TotalValue; } }
    /// <summary>
    /// Rs0 to Rs3 follow the same four-member form as Pss. Within each statistic group the signal
    /// order is Pss, Rs0, Rs1, Rs2, Rs3, RsAvg, RsMax, RsSum, Sss, and every group below keeps that
    /// order.
    /// </summary>
    public float Rs0Act { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.Rs0Act).TraceValue; } }
    public float Rs0ActAnalog { get { return _traceCollectionRowBaseLte.Rs0ActAdditional.AnalogValue; } }
    public NoiseFlag Rs0ActAnalogNF { get { return _traceCollectionRowBaseLte.Rs0ActAdditional.AnalogNF; } }
    public float Rs0ActTotal { get { return _traceCollectionRowBaseLte.Rs0ActAdditional.TotalValue; } }
    public float Rs1Act { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.Rs1Act).TraceValue; } }
    public float Rs1ActAnalog { get { return _traceCollectionRowBaseLte.Rs1ActAdditional.AnalogValue; } }
    public NoiseFlag Rs1ActAnalogNF { get { return _traceCollectionRowBaseLte.Rs1ActAdditional.AnalogNF; } }
    public float Rs1ActTotal { get { return _traceCollectionRowBaseLte.Rs1ActAdditional.TotalValue; } }
    public float Rs2Act { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.Rs2Act).TraceValue; } }
    public float Rs2ActAnalog { get { return _traceCollectionRowBaseLte.Rs2ActAdditional.AnalogValue; } }
    public NoiseFlag Rs2ActAnalogNF { get { return _traceCollectionRowBaseLte.Rs2ActAdditional.AnalogNF; } }
    public float Rs2ActTotal { get { return _traceCollectionRowBaseLte.Rs2ActAdditional.TotalValue; } }
    public float Rs3Act { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.Rs3Act).TraceValue; } }
    public float Rs3ActAnalog { get { return _traceCollectionRowBaseLte.Rs3ActAdditional.AnalogValue; } }
    public NoiseFlag Rs3ActAnalogNF { get { return _traceCollectionRowBaseLte.Rs3ActAdditional.AnalogNF; } }
    public float Rs3ActTotal { get { return _traceCollectionRowBaseLte.Rs3ActAdditional.TotalValue; } }
    /// <summary>
    /// RsAvgAct is its own base member and is not derived here from Rs0Act to Rs3Act. This class
    /// does no arithmetic across signals, so it enforces no relation between the aggregate and the
    /// per-index values.
    /// </summary>
    public float RsAvgAct { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.RsAvgAct).TraceValue; } }
    public float RsAvgActAnalog { get { return _traceCollectionRowBaseLte.RsAvgActAdditional.AnalogValue; } }
    public NoiseFlag RsAvgActAnalogNF { get { return _traceCollectionRowBaseLte.RsAvgActAdditional.AnalogNF; } }
    public float RsAvgActTotal { get { return _traceCollectionRowBaseLte.RsAvgActAdditional.TotalValue; } }
    /// <summary>
    /// RsMaxAct is likewise read as delivered by the base row. No comparison with Rs0Act to Rs3Act
    /// takes place here.
    /// </summary>
    public float RsMaxAct { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.RsMaxAct).TraceValue; } }
    public float RsMaxActAnalog { get { return _traceCollectionRowBaseLte.RsMaxActAdditional.AnalogValue; } }
    public NoiseFlag RsMaxActAnalogNF { get { return _traceCollectionRowBaseLte.RsMaxActAdditional.AnalogNF; } }
    public float RsMaxActTotal { get { return _traceCollectionRowBaseLte.RsMaxActAdditional.TotalValue; } }
    /// <summary>
    /// RsSumAct is read from its own base member as well. Summing Rs0Act to Rs3Act in this class
    /// would not necessarily give the same number, since nothing here ties them together.
    /// </summary>
    public float RsSumAct { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.RsSumAct).TraceValue; } }
    public float RsSumActAnalog { get { return _traceCollectionRowBaseLte.RsSumActAdditional.AnalogValue; } }
    public NoiseFlag RsSumActAnalogNF { get { return _traceCollectionRowBaseLte.RsSumActAdditional.AnalogNF; } }
    public float RsSumActTotal { get { return _traceCollectionRowBaseLte.RsSumActAdditional.TotalValue; } }
    /// <summary>
    /// SssAct closes the Act group. The next group repeats the nine signals with Avg in place of
    /// Act in every name, both in the public member and in the base member it reads.
    /// </summary>
    public float SssAct { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.SssAct).TraceValue; } }
    public float SssActAnalog { get { return _traceCollectionRowBaseLte.SssActAdditional.AnalogValue; } }
    public NoiseFlag SssActAnalogNF { get { return _traceCollectionRowBaseLte.SssActAdditional.AnalogNF; } }
    public float SssActTotal { get { return _traceCollectionRowBaseLte.SssActAdditional.TotalValue; } }
    /// <summary>
    /// The Avg group uses the same forwarding as the Act group. For example, PssAvgAnalog reads
    /// PssAvgAdditional.AnalogValue, following the rule of signal name plus group plus Additional.
    /// </summary>
    public float PssAvg { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.PssAvg).TraceValue; } }
    public float PssAvgAnalog { get { return _traceCollectionRowBaseLte.PssAvgAdditional.AnalogValue; } }
    public NoiseFlag PssAvgAnalogNF { get { return _traceCollectionRowBaseLte.PssAvgAdditional.AnalogNF; } }
    public float PssAvgTotal { get { return _traceCollectionRowBaseLte.PssAvgAdditional.TotalValue; } }
    public float Rs0Avg { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.Rs0Avg).TraceValue; } }
    public float Rs0AvgAnalog { get { return _traceCollectionRowBaseLte.Rs0AvgAdditional.AnalogValue; } }
    public NoiseFlag Rs0AvgAnalogNF { get { return _traceCollectionRowBaseLte.Rs0AvgAdditional.AnalogNF; } }
    public float Rs0AvgTotal { get { return _traceCollectionRowBaseLte.Rs0AvgAdditional.TotalValue; } }
    public float Rs1Avg { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.Rs1Avg).TraceValue; } }
    public float Rs1AvgAnalog { get { return _traceCollectionRowBaseLte.Rs1AvgAdditional.AnalogValue; } }
    public NoiseFlag Rs1AvgAnalogNF { get { return _traceCollectionRowBaseLte.Rs1AvgAdditional.AnalogNF; } }
    public float Rs1AvgTotal { get { return _traceCollectionRowBaseLte.Rs1AvgAdditional.TotalValue; } }
    public float Rs2Avg { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.Rs2Avg).TraceValue; } }
    public float Rs2AvgAnalog { get { return _traceCollectionRowBaseLte.Rs2AvgAdditional.AnalogValue; } }
    public NoiseFlag Rs2AvgAnalogNF { get { return _traceCollectionRowBaseLte.Rs2AvgAdditional.AnalogNF; } }
    public float Rs2AvgTotal { get { return _traceCollectionRowBaseLte.Rs2AvgAdditional.TotalValue; } }
    public float Rs3Avg { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.Rs3Avg).TraceValue; } }
    public float Rs3AvgAnalog { get { return _traceCollectionRowBaseLte.Rs3AvgAdditional.AnalogValue; } }
    public NoiseFlag Rs3AvgAnalogNF { get { return _traceCollectionRowBaseLte.Rs3AvgAdditional.AnalogNF; } }
    public float Rs3AvgTotal { get { return _traceCollectionRowBaseLte.Rs3AvgAdditional.TotalValue; } }
    /// <summary>
    /// RsAvgAvg joins the RsAvg signal with the Avg group, since each name is the signal followed
    /// by the group. It reads base RsAvgAvg and RsAvgAvgAdditional, and nothing from RsAvgAct.
    /// </summary>
    public float RsAvgAvg { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.RsAvgAvg).TraceValue; } }
    public float RsAvgAvgAnalog { get { return _traceCollectionRowBaseLte.RsAvgAvgAdditional.AnalogValue; } }
    public NoiseFlag RsAvgAvgAnalogNF { get { return _traceCollectionRowBaseLte.RsAvgAvgAdditional.AnalogNF; } }
    public float RsAvgAvgTotal { get { return _traceCollectionRowBaseLte.RsAvgAvgAdditional.TotalValue; } }
    public float RsMaxAvg { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.RsMaxAvg).TraceValue; } }
    public float RsMaxAvgAnalog { get { return _traceCollectionRowBaseLte.RsMaxAvgAdditional.AnalogValue; } }
    public NoiseFlag RsMaxAvgAnalogNF { get { return _traceCollectionRowBaseLte.RsMaxAvgAdditional.AnalogNF; } }
    public float RsMaxAvgTotal { get { return _traceCollectionRowBaseLte.RsMaxAvgAdditional.TotalValue; } }
    public float RsSumAvg { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.RsSumAvg).TraceValue; } }
    public float RsSumAvgAnalog { get { return _traceCollectionRowBaseLte.RsSumAvgAdditional.AnalogValue; } }
    public NoiseFlag RsSumAvgAnalogNF { get { return _traceCollectionRowBaseLte.RsSumAvgAdditional.AnalogNF; } }
    public float RsSumAvgTotal { get { return _traceCollectionRowBaseLte.RsSumAvgAdditional.TotalValue; } }
    public float SssAvg { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.SssAvg).TraceValue; } }
    public float SssAvgAnalog { get { return _traceCollectionRowBaseLte.SssAvgAdditional.AnalogValue; } }
    public NoiseFlag SssAvgAnalogNF { get { return _traceCollectionRowBaseLte.SssAvgAdditional.AnalogNF; } }
    public float SssAvgTotal { get { return _traceCollectionRowBaseLte.SssAvgAdditional.TotalValue; } }
    /// <summary>
    /// The Max group repeats the nine signals with Max as the group part of each name. For example,
    /// PssMaxTotal reads PssMaxAdditional.TotalValue.
    /// </summary>
    public float PssMax { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.PssMax).TraceValue; } }
    public float PssMaxAnalog { get { return _traceCollectionRowBaseLte.PssMaxAdditional.AnalogValue; } }
    public NoiseFlag PssMaxAnalogNF { get { return _traceCollectionRowBaseLte.PssMaxAdditional.AnalogNF; } }
    public float PssMaxTotal { get { return _traceCollectionRowBaseLte.PssMaxAdditional.TotalValue; } }
    public float Rs0Max { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.Rs0Max).TraceValue; } }
    public float Rs0MaxAnalog { get { return _traceCollectionRowBaseLte.Rs0MaxAdditional.AnalogValue; } }
    public NoiseFlag Rs0MaxAnalogNF { get { return _traceCollectionRowBaseLte.Rs0MaxAdditional.AnalogNF; } }
    public float Rs0MaxTotal { get { return _traceCollectionRowBaseLte.Rs0MaxAdditional.TotalValue; } }
    public float Rs1Max { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.Rs1Max).TraceValue; } }
    public float Rs1MaxAnalog { get { return _traceCollectionRowBaseLte.Rs1MaxAdditional.AnalogValue; } }
    public NoiseFlag Rs1MaxAnalogNF { get { return _traceCollectionRowBaseLte.Rs1MaxAdditional.AnalogNF; } }
    public float Rs1MaxTotal { get { return _traceCollectionRowBaseLte.Rs1MaxAdditional.TotalValue; } }
    /// <summary>
    /// Rs2Max reads base Rs2Max through the same checked cast. A base member that returns an object
    /// without ITraceValueBase&lt;float&gt; fails here just as it would in any other group.
    /// </summary>
    public float Rs2Max { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.Rs2Max).TraceValue; } }
    public float Rs2MaxAnalog { get { return _traceCollectionRowBaseLte.Rs2MaxAdditional.AnalogValue; } }
    public NoiseFlag Rs2MaxAnalogNF { get { return _traceCollectionRowBaseLte.Rs2MaxAdditional.AnalogNF; } }
    public float Rs2MaxTotal { get { return _traceCollectionRowBaseLte.Rs2MaxAdditional.TotalValue; } }
    public float Rs3Max { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.Rs3Max).TraceValue; } }
    public float Rs3MaxAnalog { get { return _traceCollectionRowBaseLte.Rs3MaxAdditional.AnalogValue; } }
    public NoiseFlag Rs3MaxAnalogNF { get { return _traceCollectionRowBaseLte.Rs3MaxAdditional.AnalogNF; } }
    public float Rs3MaxTotal { get { return _traceCollectionRowBaseLte.Rs3MaxAdditional.TotalValue; } }
    public float RsAvgMax { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.RsAvgMax).TraceValue; } }
    public float RsAvgMaxAnalog { get { return _traceCollectionRowBaseLte.RsAvgMaxAdditional.AnalogValue; } }
    public NoiseFlag RsAvgMaxAnalogNF { get { return _traceCollectionRowBaseLte.RsAvgMaxAdditional.AnalogNF; } }
    public float RsAvgMaxTotal { get { return _traceCollectionRowBaseLte.RsAvgMaxAdditional.TotalValue; } }
    /// <summary>
    /// RsMaxMax is the RsMax signal in the Max group. Its four members read RsMaxMax and
    /// RsMaxMaxAdditional, not RsMaxAct.
    /// </summary>
    public float RsMaxMax { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.RsMaxMax).TraceValue; } }
    public float RsMaxMaxAnalog { get { return _traceCollectionRowBaseLte.RsMaxMaxAdditional.AnalogValue; } }
    public NoiseFlag RsMaxMaxAnalogNF { get { return _traceCollectionRowBaseLte.RsMaxMaxAdditional.AnalogNF; } }
    public float RsMaxMaxTotal { get { return _traceCollectionRowBaseLte.RsMaxMaxAdditional.TotalValue; } }
    public float RsSumMax { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.RsSumMax).TraceValue; } }
    public float RsSumMaxAnalog { get { return _traceCollectionRowBaseLte.RsSumMaxAdditional.AnalogValue; } }
    public NoiseFlag RsSumMaxAnalogNF { get { return _traceCollectionRowBaseLte.RsSumMaxAdditional.AnalogNF; } }
    public float RsSumMaxTotal { get { return _traceCollectionRowBaseLte.RsSumMaxAdditional.TotalValue; } }
    public float SssMax { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.SssMax).TraceValue; } }
    public float SssMaxAnalog { get { return _traceCollectionRowBaseLte.SssMaxAdditional.AnalogValue; } }
    public NoiseFlag SssMaxAnalogNF { get { return _traceCollectionRowBaseLte.SssMaxAdditional.AnalogNF; } }
    public float SssMaxTotal { get { return _traceCollectionRowBaseLte.SssMaxAdditional.TotalValue; } }
    /// <summary>
    /// The Min group repeats the nine signals with Min as the group part of each name. For example,
    /// Rs0MinAnalogNF reads Rs0MinAdditional.AnalogNF.
    /// </summary>
    public float PssMin { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.PssMin).TraceValue; } }
    public float PssMinAnalog { get { return _traceCollectionRowBaseLte.PssMinAdditional.AnalogValue; } }
    public NoiseFlag PssMinAnalogNF { get { return _traceCollectionRowBaseLte.PssMinAdditional.AnalogNF; } }
    public float PssMinTotal { get { return _traceCollectionRowBaseLte.PssMinAdditional.TotalValue; } }
    public float Rs0Min { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.Rs0Min).TraceValue; } }
    public float Rs0MinAnalog { get { return _traceCollectionRowBaseLte.Rs0MinAdditional.AnalogValue; } }
    public NoiseFlag Rs0MinAnalogNF { get { return _traceCollectionRowBaseLte.Rs0MinAdditional.AnalogNF; } }
    public float Rs0MinTotal { get { return _traceCollectionRowBaseLte.Rs0MinAdditional.TotalValue; } }
    public float Rs1Min { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.Rs1Min).TraceValue; } }
    public float Rs1MinAnalog { get { return _traceCollectionRowBaseLte.Rs1MinAdditional.AnalogValue; } }
    public NoiseFlag Rs1MinAnalogNF { get { return _traceCollectionRowBaseLte.Rs1MinAdditional.AnalogNF; } }
    public float Rs1MinTotal { get { return _traceCollectionRowBaseLte.Rs1MinAdditional.TotalValue; } }
    public float Rs2Min { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.Rs2Min).TraceValue; } }
    public float Rs2MinAnalog { get { return _traceCollectionRowBaseLte.Rs2MinAdditional.AnalogValue; } }
    public NoiseFlag Rs2MinAnalogNF { get { return _traceCollectionRowBaseLte.Rs2MinAdditional.AnalogNF; } }
    public float Rs2MinTotal { get { return _traceCollectionRowBaseLte.Rs2MinAdditional.TotalValue; } }
    public float Rs3Min { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.Rs3Min).TraceValue; } }
    public float Rs3MinAnalog { get { return _traceCollectionRowBaseLte.Rs3MinAdditional.AnalogValue; } }
    public NoiseFlag Rs3MinAnalogNF { get { return _traceCollectionRowBaseLte.Rs3MinAdditional.AnalogNF; } }
    public float Rs3MinTotal { get { return _traceCollectionRowBaseLte.Rs3MinAdditional.TotalValue; } }
    /// <summary>
    /// RsAvgMin is the RsAvg signal in the Min group and reads base RsAvgMin and
    /// RsAvgMinAdditional.
    /// </summary>
    public float RsAvgMin { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.RsAvgMin).TraceValue; } }
    public float RsAvgMinAnalog { get { return _traceCollectionRowBaseLte.RsAvgMinAdditional.AnalogValue; } }
    public NoiseFlag RsAvgMinAnalogNF { get { return _traceCollectionRowBaseLte.RsAvgMinAdditional.AnalogNF; } }
    public float RsAvgMinTotal { get { return _traceCollectionRowBaseLte.RsAvgMinAdditional.TotalValue; } }
    public float RsMaxMin { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.RsMaxMin).TraceValue; } }
    public float RsMaxMinAnalog { get { return _traceCollectionRowBaseLte.RsMaxMinAdditional.AnalogValue; } }
    public NoiseFlag RsMaxMinAnalogNF { get { return _traceCollectionRowBaseLte.RsMaxMinAdditional.AnalogNF; } }
    public float RsMaxMinTotal { get { return _traceCollectionRowBaseLte.RsMaxMinAdditional.TotalValue; } }
    public float RsSumMin { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.RsSumMin).TraceValue; } }
    public float RsSumMinAnalog { get { return _traceCollectionRowBaseLte.RsSumMinAdditional.AnalogValue; } }
    public NoiseFlag RsSumMinAnalogNF { get { return _traceCollectionRowBaseLte.RsSumMinAdditional.AnalogNF; } }
    public float RsSumMinTotal { get { return _traceCollectionRowBaseLte.RsSumMinAdditional.TotalValue; } }
    public float SssMin { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.SssMin).TraceValue; } }
    public float SssMinAnalog { get { return _traceCollectionRowBaseLte.SssMinAdditional.AnalogValue; } }
    public NoiseFlag SssMinAnalogNF { get { return _traceCollectionRowBaseLte.SssMinAdditional.AnalogNF; } }
    public float SssMinTotal { get { return _traceCollectionRowBaseLte.SssMinAdditional.TotalValue; } }
    /// <summary>
    /// In the MnA group the main and total members keep the plain form, as in PssMnA and
    /// PssMnATotal. The analog members carry an underscore, as in PssMnA_Analog and
    /// PssMnA_AnalogNF. The base member they read, PssMnAAdditional, has no underscore. Renames and
    /// searches must allow for this difference, which also holds for the MxA group.
    /// </summary>
    public float PssMnA { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.PssMnA).TraceValue; } }
    /// <summary>
    /// Reads PssMnAAdditional.AnalogValue; the underscore exists only in the public name.
    /// </summary>
    public float PssMnA_Analog { get { return _traceCollectionRowBaseLte.PssMnAAdditional.AnalogValue; } }
    public NoiseFlag PssMnA_AnalogNF { get { return _traceCollectionRowBaseLte.PssMnAAdditional.AnalogNF; } }
    public float PssMnATotal { get { return _traceCollectionRowBaseLte.PssMnAAdditional.TotalValue; } }
    public float Rs0MnA { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.Rs0MnA).TraceValue; } }
    public float Rs0MnA_Analog { get { return _traceCollectionRowBaseLte.Rs0MnAAdditional.AnalogValue; } }
    public NoiseFlag Rs0MnA_AnalogNF { get { return _traceCollectionRowBaseLte.Rs0MnAAdditional.AnalogNF; } }
    public float Rs0MnATotal { get { return _traceCollectionRowBaseLte.Rs0MnAAdditional.TotalValue; } }
    public float Rs1MnA { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.Rs1MnA).TraceValue; } }
    public float Rs1MnA_Analog { get { return _traceCollectionRowBaseLte.Rs1MnAAdditional.AnalogValue; } }
    public NoiseFlag Rs1MnA_AnalogNF { get { return _traceCollectionRowBaseLte.Rs1MnAAdditional.AnalogNF; } }
    public float Rs1MnATotal { get { return _traceCollectionRowBaseLte.Rs1MnAAdditional.TotalValue; } }
    public float Rs2MnA { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.Rs2MnA).TraceValue; } }
    public float Rs2MnA_Analog { get { return _traceCollectionRowBaseLte.Rs2MnAAdditional.AnalogValue; } }
    public NoiseFlag Rs2MnA_AnalogNF { get { return _traceCollectionRowBaseLte.Rs2MnAAdditional.AnalogNF; } }
    public float Rs2MnATotal { get { return _traceCollectionRowBaseLte.Rs2MnAAdditional.TotalValue; } }
    /// <summary>
    /// Rs3MnA_Analog reads Rs3MnAAdditional.AnalogValue, again dropping the underscore when naming
    /// the base member.
    /// </summary>
    public float Rs3MnA { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.Rs3MnA).TraceValue; } }
    public float Rs3MnA_Analog { get { return _traceCollectionRowBaseLte.Rs3MnAAdditional.AnalogValue; } }
    public NoiseFlag Rs3MnA_AnalogNF { get { return _traceCollectionRowBaseLte.Rs3MnAAdditional.AnalogNF; } }
    public float Rs3MnATotal { get { return _traceCollectionRowBaseLte.Rs3MnAAdditional.TotalValue; } }
    public float RsAvgMnA { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.RsAvgMnA).TraceValue; } }
    public float RsAvgMnA_Analog { get { return _traceCollectionRowBaseLte.RsAvgMnAAdditional.AnalogValue; } }
    public NoiseFlag RsAvgMnA_AnalogNF { get { return _traceCollectionRowBaseLte.RsAvgMnAAdditional.AnalogNF; } }
    public float RsAvgMnATotal { get { return _traceCollectionRowBaseLte.RsAvgMnAAdditional.TotalValue; } }
    /// <summary>
    /// RsMaxMnA is the RsMax signal in the MnA group. Its members read RsMaxMnA and
    /// RsMaxMnAAdditional.
    /// </summary>
    public float RsMaxMnA { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.RsMaxMnA).TraceValue; } }
    public float RsMaxMnA_Analog { get { return _traceCollectionRowBaseLte.RsMaxMnAAdditional.AnalogValue; } }
    public NoiseFlag RsMaxMnA_AnalogNF { get { return _traceCollectionRowBaseLte.RsMaxMnAAdditional.AnalogNF; } }
    public float RsMaxMnATotal { get { return _traceCollectionRowBaseLte.RsMaxMnAAdditional.TotalValue; } }
    public float RsSumMnA { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.RsSumMnA).TraceValue; } }
    public float RsSumMnA_Analog { get { return _traceCollectionRowBaseLte.RsSumMnAAdditional.AnalogValue; } }
    public NoiseFlag RsSumMnA_AnalogNF { get { return _traceCollectionRowBaseLte.RsSumMnAAdditional.AnalogNF; } }
    public float RsSumMnATotal { get { return _traceCollectionRowBaseLte.RsSumMnAAdditional.TotalValue; } }
    public float SssMnA { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.SssMnA).TraceValue; } }
    public float SssMnA_Analog { get { return _traceCollectionRowBaseLte.SssMnAAdditional.AnalogValue; } }
    public NoiseFlag SssMnA_AnalogNF { get { return _traceCollectionRowBaseLte.SssMnAAdditional.AnalogNF; } }
    public float SssMnATotal { get { return _traceCollectionRowBaseLte.SssMnAAdditional.TotalValue; } }
    /// <summary>
    /// The MxA group repeats the nine signals with MxA as the group part of each name. It uses the
    /// same underscore form for the analog members, so PssMxA_Analog reads
    /// PssMxAAdditional.AnalogValue.
    /// </summary>
    public float PssMxA { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.PssMxA).TraceValue; } }
    public float PssMxA_Analog { get { return _traceCollectionRowBaseLte.PssMxAAdditional.AnalogValue; } }
    public NoiseFlag PssMxA_AnalogNF { get { return _traceCollectionRowBaseLte.PssMxAAdditional.AnalogNF; } }
    public float PssMxATotal { get { return _traceCollectionRowBaseLte.PssMxAAdditional.TotalValue; } }
    public float Rs0MxA { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.Rs0MxA).TraceValue; } }
    public float Rs0MxA_Analog { get { return _traceCollectionRowBaseLte.Rs0MxAAdditional.AnalogValue; } }
    public NoiseFlag Rs0MxA_AnalogNF { get { return _traceCollectionRowBaseLte.Rs0MxAAdditional.AnalogNF; } }
    public float Rs0MxATotal { get { return _traceCollectionRowBaseLte.Rs0MxAAdditional.TotalValue; } }
    public float Rs1MxA { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.Rs1MxA).TraceValue; } }
    public float Rs1MxA_Analog { get { return _traceCollectionRowBaseLte.Rs1MxAAdditional.AnalogValue; } }
    public NoiseFlag Rs1MxA_AnalogNF { get { return _traceCollectionRowBaseLte.Rs1MxAAdditional.AnalogNF; } }
    public float Rs1MxATotal { get { return _traceCollectionRowBaseLte.Rs1MxAAdditional.TotalValue; } }
    public float Rs2MxA { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.Rs2MxA).TraceValue; } }
    public float Rs2MxA_Analog { get { return _traceCollectionRowBaseLte.Rs2MxAAdditional.AnalogValue; } }
    public NoiseFlag Rs2MxA_AnalogNF { get { return _traceCollectionRowBaseLte.Rs2MxAAdditional.AnalogNF; } }
    public float Rs2MxATotal { get { return _traceCollectionRowBaseLte.Rs2MxAAdditional.TotalValue; } }
    public float Rs3MxA { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.Rs3MxA).TraceValue; } }
    public float Rs3MxA_Analog { get { return _traceCollectionRowBaseLte.Rs3MxAAdditional.AnalogValue; } }
    public NoiseFlag Rs3MxA_AnalogNF { get { return _traceCollectionRowBaseLte.Rs3MxAAdditional.AnalogNF; } }
    public float Rs3MxATotal { get { return _traceCollectionRowBaseLte.Rs3MxAAdditional.TotalValue; } }
    public float RsAvgMxA { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.RsAvgMxA).TraceValue; } }
    public float RsAvgMxA_Analog { get { return _traceCollectionRowBaseLte.RsAvgMxAAdditional.AnalogValue; } }
    public NoiseFlag RsAvgMxA_AnalogNF { get { return _traceCollectionRowBaseLte.RsAvgMxAAdditional.AnalogNF; } }
    public float RsAvgMxATotal { get { return _traceCollectionRowBaseLte.RsAvgMxAAdditional.TotalValue; } }
    /// <summary>
    /// RsMaxMxA is the RsMax signal in the MxA group. Its members read RsMaxMxA and
    /// RsMaxMxAAdditional.
    /// </summary>
    public float RsMaxMxA { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.RsMaxMxA).TraceValue; } }
    public float RsMaxMxA_Analog { get { return _traceCollectionRowBaseLte.RsMaxMxAAdditional.AnalogValue; } }
    public NoiseFlag RsMaxMxA_AnalogNF { get { return _traceCollectionRowBaseLte.RsMaxMxAAdditional.AnalogNF; } }
    public float RsMaxMxATotal { get { return _traceCollectionRowBaseLte.RsMaxMxAAdditional.TotalValue; } }
    public float RsSumMxA { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.RsSumMxA).TraceValue; } }
    public float RsSumMxA_Analog { get { return _traceCollectionRowBaseLte.RsSumMxAAdditional.AnalogValue; } }
    public NoiseFlag RsSumMxA_AnalogNF { get { return _traceCollectionRowBaseLte.RsSumMxAAdditional.AnalogNF; } }
    public float RsSumMxATotal { get { return _traceCollectionRowBaseLte.RsSumMxAAdditional.TotalValue; } }
    public float SssMxA { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.SssMxA).TraceValue; } }
    public float SssMxA_Analog { get { return _traceCollectionRowBaseLte.SssMxAAdditional.AnalogValue; } }
    public NoiseFlag SssMxA_AnalogNF { get { return _traceCollectionRowBaseLte.SssMxAAdditional.AnalogNF; } }
    public float SssMxATotal { get { return _traceCollectionRowBaseLte.SssMxAAdditional.TotalValue; } }
    /// <summary>
    /// StdLte stands alone after the six groups in the same four-member form, reading base StdLte
    /// and StdLteAdditional. Like every other member, it is read through the base row on each
    /// access.
    /// </summary>
    public float StdLte { get { return ((ITraceValueBase<float>)_traceCollectionRowBaseLte.StdLte).TraceValue; } }
    public float StdLteAnalog { get { return _traceCollectionRowBaseLte.StdLteAdditional.AnalogValue; } }
    public NoiseFlag StdLteAnalogNF { get { return _traceCollectionRowBaseLte.StdLteAdditional.AnalogNF; } }
    /// <summary>
    /// StdLteTotal is the last getter. Counting the three plain members at the top, the class
    /// exposes three plain values and fifty-five four-member measurement sets, 223 getters in all.
    /// </summary>
    public float StdLteTotal { get { return _traceCollectionRowBaseLte.StdLteAdditional.TotalValue; } }
    #endregion

  }
  
}
