namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
    using System;

    /// <summary>
    /// Describes one dataset frame as shown in a view: its index and sub-index, device model and
    /// serial number, storing date and measurement type.
    /// </summary>
    public interface IDisplayViewFrameInfoDataset : IDisplayViewFrameInfoGeneric<IDataset>
    {
        int Index { get; }

        string Model { get; }

        string SerialNr { get; }

        DateTime StoringDate { get; }

        int SubIndex { get; }

        Jalvanor.SRM3006.ObjectModel.Model.Interfaces.MeasurementType Type { get; }
    }
}
