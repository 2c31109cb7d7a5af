/*
 * A single trace value of type V that is cloneable, parsable, and equatable against values of the
 * same V.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  /// <summary>
  /// Description of ITraceValueBase.
  /// </summary>
  public interface ITraceValueBase<V> : IItemBase, ICloneable, ITryParsePattern, IEquatable<ITraceValueBase<V>>
  {
    V TraceValue { get; }
  }
}
