namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    using Jalvanor.SRM3006.ObjectModel.Model;
    using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

    /// <summary>
    /// A row of a level recorder trace collection. Its statistic values, such as Act, Avg, Max, RMS
    /// and Std, are redeclared with new so that they return the level recorder value type, and
    /// getValue selects one of them by trace type.
    /// </summary>
    public interface ITraceCollectionRowBaseLevelRecorder : ITraceCollectionRowBase, ITraceCollectionRowGeneric<TraceValue, ITraceValue, ITraceCollection, ITraceAsValues>
    {
        new ITraceValueLevelRecorder Act { get; }

        new ITraceValueLevelRecorder Avg { get; }

        new ITraceValueLevelRecorder Max { get; }

        new ITraceValueLevelRecorder MaxPeak { get; }

        new ITraceValueLevelRecorder MaxRMS { get; }

        new ITraceValueLevelRecorder Min { get; }

        new ITraceValueLevelRecorder MnA { get; }

        new ITraceValueLevelRecorder MxA { get; }

        new ITraceValueLevelRecorder Peak { get; }

        new ITraceValueLevelRecorder RMS { get; }

        new ITraceValueLevelRecorder SpA { get; }

        new ITraceValueLevelRecorder Std { get; }

        /// <summary>
        /// Callers holding only the base row interface still reach the hidden base members and get
        /// the base value type.
        /// </summary>
        new ITraceValueLevelRecorder getValue(TraceTypes aTraceType);
    }
}
