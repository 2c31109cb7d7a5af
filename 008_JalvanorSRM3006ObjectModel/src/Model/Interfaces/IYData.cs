using System;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  /// <summary>
  /// Description of IYData.
  /// </summary>
  public interface IYData : IEquatable<IYData>
  {
    /// <summary>
    /// YRange and YRef describe the vertical axis span and reference level.
    /// </summary>
    float YRange { get; }

    float YRef { get; }
  }
}
