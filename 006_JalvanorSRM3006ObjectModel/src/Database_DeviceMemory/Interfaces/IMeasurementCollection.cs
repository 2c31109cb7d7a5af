using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces
{
    /// <summary>
    /// Measurement collection that also raises read progress events for its submeasurements.
    /// </summary>
    public interface IMeasurementCollection : IItemBaseWithRemoveCollection<IMeasurementNewTzm>, IDisposable
    {
        /// <summary>
        /// Occurs when all the submeasurement base was read from the xml db
        /// </summary>
        event DbPartRead InfoSubmeasurementsRead;

        /// <summary>
        /// Occurs when a submeasurement is fully read
        /// </summary>
        event DbPartRead SubDataRead;
    }
}
