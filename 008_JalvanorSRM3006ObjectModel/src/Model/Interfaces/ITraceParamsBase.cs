/*
 * Smallest trace parameter contract: a parsable item that reports its trace type.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  public interface ITraceParamsBase : IItemBase, ITryParsePattern
  {
    TraceTypes TraceType { get; }
  }
}
