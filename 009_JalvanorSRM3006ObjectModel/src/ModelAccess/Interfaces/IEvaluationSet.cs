namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>
    /// Exposes the five parts of an evaluation: markers, integration, additional results, peak
    /// table and postprocessing; EvaluationSet implements it.
    /// </summary>
    public interface IEvaluationSet
    {
        IMarkerSet MarkerSet { get; }

        IIntegration Integration { get; }

        IAdditionalResultSet AdditionalResultSet { get; }

        IPeakTableDescriptor PeakTableDescriptor { get; }

        IPostprocessingDescriptor PostprocessingDescriptor { get; }
    }
}
