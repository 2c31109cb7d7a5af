namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  /// <summary>
  /// Description of ITraceScopeSgram.
  /// </summary>
  public interface ITraceScopeSgram : ITrace<ITraceValue>
  {
    /// <summary>
    /// This derives from ITrace&lt;ITraceValue&gt; directly, not from ITraceAsValues.
    /// </summary>
    ITraceParamsScopeSgram TraceParamsScope { get; }
  }
}
