using System.Collections;
using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  /// <summary>
  /// Description of ITrace.
  /// </summary>
  public interface ITrace<Y> : IList<Y>
  {
    /// <summary>
    /// This is typed to ITraceParamsBase, so Overdriven is not reachable without a cast.
    /// </summary>
    ITraceParamsBase TraceParams { get; }
  }
}
