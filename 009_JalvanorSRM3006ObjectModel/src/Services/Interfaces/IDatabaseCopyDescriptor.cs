using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Persistency.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Services.Interfaces
{
    /// <summary>
    /// Specifies a descriptor of a source database for copy operations.
    /// </summary>
    public interface IDatabaseCopyDescriptor
    {
        /// <summary>
        /// Complete set of values of this instance.
        /// </summary>
        /// <param name="aDatabaseType">Denotes the type of the source database (FileSystem/Internal/...)</param>
        /// <param name="aSourceDescription">Specifies a database description</param>
        /// <param name="aDatabasaIdxList">List of known measurements.</param>
        /// <param name="aMeasurementNewTzmList">Optional List of MeasurementTzm2 instances that are already readily available in memory.</param>
        void Set(DatabaseType aDatabaseType, string aSourceDescription, IDatabaseIdx aDatabasaIdxList, List<IMeasurementNewTzm> aMeasurementNewTzmList);
        /// <summary>
        /// Retrieves the type of the source database of this descriptor.
        /// </summary>
        DatabaseType Type { get; }
        /// <summary>
        /// Retrieves the source description of this descriptor.
        /// </summary>
        string SourceDescription { get; }
        /// <summary>
        /// Retrieves the DatabaseIdx instance of this descriptor.
        /// </summary>
        IDatabaseIdx DatabaseIdx { get; }
        /// <summary>
        /// Retrieves the list of MeasurementTzm instances of this descriptor.
        /// </summary>
        List<IMeasurementNewTzm> MeasurementNewTzmIdx { get; }
    }
}
