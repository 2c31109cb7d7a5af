/*
 * Extra LTE results: an analog value with its own noise flag, and a total value, equatable between
 * instances.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  /// <summary>
  /// Description of IValuesLteAdditional.
  /// </summary>
  public interface IValuesLteAdditional : IEquatable<IValuesLteAdditional>
  {
    float AnalogValue { get; }

    NoiseFlag AnalogNF { get; }

    float TotalValue { get; }
  }
}
