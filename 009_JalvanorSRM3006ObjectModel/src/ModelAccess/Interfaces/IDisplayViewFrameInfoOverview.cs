namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
    using System;

    /// <summary>
    /// Carries the same identifying fields as the dataset frame info, but stands alone without the
    /// generic frame info base.
    /// </summary>
    public interface IDisplayViewFrameInfoOverview
    {
        int Index { get; }

        string Model { get; }

        string SerialNr { get; }

        DateTime StoringDate { get; }

        int SubIndex { get; }

        Jalvanor.SRM3006.ObjectModel.Model.Interfaces.MeasurementType Type { get; }
    }
}
