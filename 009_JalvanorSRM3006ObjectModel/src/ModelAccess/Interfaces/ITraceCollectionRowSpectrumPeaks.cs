namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>
    /// One row of the peak table: the peak point and the values of the traces at it.
    /// </summary>
    public interface ITraceCollectionRowSpectrumPeaks : ItsEVAL_MEAS_POINT
    {
        float Act { get; set; }
        float Max { get; set; }
        float MxA { get; set; }
        float Avg { get; set; }
        float MnA { get; set; }
        float Min { get; set; }
        float Ref { get; set; }
        float Std { get; set; }
        float SpA { get; set; }
    }
}
