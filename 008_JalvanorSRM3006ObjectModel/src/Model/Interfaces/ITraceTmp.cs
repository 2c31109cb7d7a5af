/*
 * Generic value list carrying full ITraceParams, not just the base parameters.
 */
using System.Collections;
using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  public interface ITraceTmp<Y> : IList<Y>
  {
    ITraceParams TraceParams { get; }
  }
}
