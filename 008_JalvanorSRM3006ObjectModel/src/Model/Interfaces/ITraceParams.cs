/*
 * Full trace parameters: the base contract plus an overdriven flag, with TraceType redeclared so
 * one property serves both.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  /// <summary>
  /// Description of ITraceParams.
  /// </summary>
  public interface ITraceParams : ITraceParamsBase, IItemBase, ITryParsePattern
  {
    TraceTypes TraceType { get; }
    bool Overdriven { get; }
  }
}
