namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    /// <summary>
    /// Trace Interface for Trace type ITrace
    /// </summary>
    public interface ITraceAsValues : ITrace<ITraceValue>
    {
        /// <summary>
        /// TraceParams holds data for the trace as a whole.
        /// </summary>
        ITraceParams TraceParams { get; }
    }
}
