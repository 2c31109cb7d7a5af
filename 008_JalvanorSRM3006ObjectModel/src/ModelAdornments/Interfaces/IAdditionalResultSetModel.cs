/*
 * AdditionalResult names which extra result applies. The model exposes this both as that enum and
 * as one flag per result, with an overall IsOn and a settable trace type. SetValues takes another
 * model of the same interface as its source.
 */
using System;

using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces
{
  /// <summary>
  /// Serializable type.
  /// </summary>
  [Serializable]
  public enum AdditionalResult
  {
    None = 0,
    Distribution = 1,
    DutyCycle = 2,
    UmtsRatio = 3,
  }

  public interface IAdditionalResultSetModel
  {
    AdditionalResult AdditionalResult { get; }
    bool DistributionOn { get; }

    bool DutyCycleOn { get; }

    bool UmtsRatio { get; }

    bool IsOn { get; }
    TraceTypes TraceType { get; set; }
    void SetValues(IAdditionalResultSetModel aAdditionalResultSet);
  }
}
