using System;
using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    /// <summary>
    /// The model data class of the measurement identification.
    /// </summary>
    public interface IDatasetIdLong : IEquatable<IDatasetIdLong>, IEqualityComparer<IDatasetIdLong>
    {
        /// <summary>
        /// The central dataset id as it is used for the catalogization of the different measurements.
        /// E.g. the RMC-measurement header contains a IMeasurementSetId, which is the same as the 
        /// IMeasurementFrameIds of the other sub-measurements
        /// </summary>
        IDatasetId DatasetId { get; }

        /// <summary>
        /// The index of the data set
        /// </summary>
        int Index { get; }

        /// <summary>
        /// The sub-index of the data set
        /// </summary>
        int SubIndex { get; }
        
        /// <summary>
        /// The doublet index of the data set.
        /// 
        /// In case an overlay-device sends its dataset to the mainframe, the mainframe in turn sends its 
        /// dataset with the same index and SubIndex, as these are the same measurements. To distinguish 
        /// the two cases, the overlay-device's datasets are marked with doublet index 1, the other case 0.
        /// </summary>
        int DoubletIndex { get; }

        /// <summary>
        /// Tells wether the data set is a part of a measurement set
        /// </summary>
        bool StoredAsPartOfMeasurementSet { get; }

        /// <summary>
        /// The doublet index tells an overlay device's dataset apart from the mainframe's copy with
        /// the same Index and SubIndex.
        /// </summary>
        string ToString();
    }

}
