using System;
using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    /// <summary>
    /// Contains the central information about the measured value.
    /// Each DataSet must have an ID, because each measurement can be stored in an overall context.
    /// Therefore, the header must contain the information about the device, time and type of measurement. 
    /// The concrete measurement, instantiates the IDatasetHeader.
    /// 
    /// The header does contain the basic information about the respective measurement.
    /// The IDatasetId, IDeviceInfo, IMeasurementType elements are visible to it, therefore, the version
    /// can not be incompatible. To be compatible, all components to be stored together must have
    /// compatible versions.
    /// 
    /// It mandatory that within the setter always a copy is made to ensure that always a valid,
    /// unique reference is present.
    /// </summary>
    public interface IDatasetHeader : IEquatable<IDatasetHeader>, IEqualityComparer<IDatasetHeader>
    {

        /// <summary>
        /// The index together with the sub-index identifies the measurement within the overall
        /// context.
        /// </summary>
        IDatasetId DatasetId { get; }

        /// <summary>
        /// The device information.
        /// </summary>
        IDeviceInfo DeviceInfo { get; }

        /// <summary>
        /// The measurement type.
        /// </summary>
        MeasurementType MeasurementType { get; }

        /// <summary>
        /// The number of subindices.
        /// </summary>
        int NumberOfSubindices { get; }

        /// <summary>
        /// The storing date.
        /// </summary>
        DateTime StoringDate { get; }

        /// <summary>
        /// The current storing mode.
        /// </summary>
        StoringMode StoringMode { get; }

        /// <summary>
        /// Indicates wether the voice comment is available (recorded).
        /// </summary>
        bool VoiceCommentAvailable { get; }



        /// <summary>
        /// Only the dataset index decides membership, so headers that differ in sub-index still
        /// belong to the same set.
        /// </summary>
        bool IsMemberOfMeasurementSet(IDatasetHeader other);	// measurement sets are determined by the dataset index only

        /// <summary>
        /// Setters must store a copy, so every header keeps a valid reference of its own.
        /// </summary>
        IDatasetHeader copy();
    }
}
