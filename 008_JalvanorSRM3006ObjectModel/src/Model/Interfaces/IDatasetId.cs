using System;
using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    /// <summary>
    /// The model data class of the measurement identification.
    /// </summary>
    public interface IDatasetId : IEquatable<IDatasetId>, IEqualityComparer<IDatasetId>
    {

        /// <summary>
        /// The index of the data set
        /// </summary>
        int Index { get; }

        /// <summary>
        /// The sub-index of the data set
        /// </summary>
        int SubIndex { get; }

        /// <summary>
        /// The text form is also used to show the identification.
        /// </summary>
        string ToString();
    }

}
