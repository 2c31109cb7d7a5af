namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

    /// <summary>
    /// Extends dataset frame info with the settings needed to draw a trace: x start, stop and step,
    /// resolution bandwidth, units and offset, threshold, measurement range, y scale limits, and
    /// whether y is logarithmic.
    /// </summary>
    public interface IDisplayViewFrameInfo : IDisplayViewFrameInfoDataset, IDisplayViewFrameInfoGeneric<IDataset>
    {
        double DeltaX { get; }

        bool IsLogYscale { get; }

        float MeasurementRange { get; }

        double Rbw { get; }

        SRMUnit SelectedUnit { get; }

        double StartX { get; }

        double StopX { get; }

        float Threshold { get; }

        WorldUnit WorldUnit { get; }

        float WorldUnitOffset { get; }

        float YscaleMin { get; }

        float YscaleRange { get; }

        float YscaleRef { get; }
    }
}
