using System;

using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  /// <summary>
  /// Version information received from IRF with "GKjS" command.
  /// E.g. "Ver=5.3.1;ID=-1813780045;S=0".
  /// Coded here as VersionId{ 5, 3, 1}.
  /// </summary>
  public interface IVersionId  : IEquatable<IVersionId>
  {
    /// <summary>
    /// The parts are in major-to-minor order; "Ver=5.3.1" gives Index 5, SubIndex 3 and SubSubIndex
    /// 1.
    /// </summary>
    int Index{ get; }
    int SubIndex{ get; }
    int SubSubIndex{ get; }
  }
}
