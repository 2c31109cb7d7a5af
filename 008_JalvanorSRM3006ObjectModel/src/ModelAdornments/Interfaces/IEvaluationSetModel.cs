using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces
{
  public interface IEvaluationSetModel
  {
    /// <summary>
    /// A and B markers, the delta marker and peak search.
    /// </summary>
    IMarkerSetModel MarkerSet { get; }            // AakA, BakA, DeltaMarker / SearchPeak, NextPeak
    /// <summary>
    /// The integration interval FintMin..FintMax.
    /// </summary>
    IIntegrationModel Integration { get; }    // fint
    IAdditionalResultSetModel AdditionalResultSet { get; }    // Distribution is on, DutyCycle is on
    /// <summary>
    /// Peak tables and extrapolation postprocessing complete the evaluation set.
    /// </summary>
    IPeakTableDescriptorModel PeakTableDescriptor { get; }
    IPostprocessingDescriptorModel PostprocessingDescriptor { get; }
  }
}
