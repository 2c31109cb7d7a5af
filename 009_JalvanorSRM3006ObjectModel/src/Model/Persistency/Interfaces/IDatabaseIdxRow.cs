/*
 * Describes one row of a database index. Most fields come twice: as a raw string and as a typed
 * view of the same value, such as DoubletIndex and DoubletIndexAsInt. A row can be copied,
 * compared with Equals or EqualsEssentially, and reports whether its measurement frame is usable.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Persistency.Interfaces
{
    using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
    using System;

    public interface IDatabaseIdxRow : IEquatable<IDatabaseIdxRow>
    {
        IDatabaseIdxRow copy(IDatabaseIdxRow aDatabaseIdxRow);
        IDatabaseIdxRow copy();
        /// <summary>
        /// Redeclares the IEquatable member, so one public Equals method in an implementing class
        /// satisfies both interfaces.
        /// </summary>
        bool Equals(IDatabaseIdxRow other);
        bool EqualsEssentially(IDatabaseIdxRow other);

        string Comment { get; }

        IDatasetHeaderLong DatasetHeaderLong { get; }

        string DatasetId { get; }

        IDatasetId DatasetIdAsDatasetId { get; set; }

        string DatasetIdLong { get; }

        IDatasetIdLong DatasetIdLongAsDatasetIdLong { get; set; }

        string DevName { get; }

        string DevSerialNumber { get; }

        string DevCalibrationDate { get; }

        DateTime DevCalibrationDateAsDateTime { get; }

        string DevFirmwareVersion { get; }

        string DoubletIndex { get; }

        int DoubletIndexAsInt { get; }

        bool IsMeasurementFrameOk { get; }

        IMeasurementFrame MeasurementFrameSubset { get; }

        string MeasurementFrameDataType { get; }

        MeasurementFrameDataType MeasurementFrameDataTypeAsEnum { get; }

        string MeasurementType { get; }

        MeasurementType MeasurementTypeAsEnum { get; }

        string NumberOfSubindices { get; }

        /// <summary>
        /// The typed views of the subindex count, the voice comment flag and both dataset ids are
        /// settable, while their string forms stay read-only.
        /// </summary>
        int NumberOfSubindicesAsInt { get; set; }

        string StoredAsPartOfMeasurementSet { get; }

        bool StoredAsPartOfMeasurementSetAsBool { get; }

        string StoringDateTime { get; }

        DateTime StoringDateTimeAsDateTime { get; }

        string StoringMode { get; }

        Jalvanor.SRM3006.ObjectModel.Model.Interfaces.StoringMode StoringModeAsEnum { get; }

        string VoiceCommentAvailable { get; }

        bool VoiceCommentAvailableAsBool { get; set; }
    }
}
