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
    public interface IDatasetHeaderLong : IEquatable<IDatasetHeaderLong>, IEqualityComparer<IDatasetHeaderLong>
    {
        /// <summary>
        /// The long version of data-set identification.
        /// </summary>
        IDatasetIdLong DatasetIdLong { get; }
        /// <summary>
        /// The short header is wrapped here, so the long form always carries the basic measurement
        /// information as well.
        /// </summary>
        IDatasetHeader DatasetHeader { get; }

        /// <summary>
        /// Indicates wether the voice comment is available (recorded).
        /// </summary>
        bool VoiceCommentAvailable { get; }


        /// <summary>
        /// Membership looks only at the dataset index; doublet index and sub-index are ignored.
        /// </summary>
        bool IsMemberOfMeasurementSet(IDatasetHeaderLong other);	// measurement sets are determined by the dataset index only

        /// <summary>
        /// Setters must store a copy, so this returns an independent header.
        /// </summary>
        IDatasetHeaderLong copy();
    }

}
