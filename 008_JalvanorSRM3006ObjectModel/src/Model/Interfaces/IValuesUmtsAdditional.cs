/*
 * Same three members as the LTE type, but a distinct interface, so the two are not
 * interchangeable.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  /// <summary>
  /// Description of IValuesUmtsAdditional.
  /// </summary>
  public interface IValuesUmtsAdditional : IEquatable<IValuesUmtsAdditional>
  {
    float AnalogValue { get; }

    NoiseFlag AnalogNF { get; }

    float TotalValue { get; }
  }
}
