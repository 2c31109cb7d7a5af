using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Screenshots.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces
{
    /// <summary>
    /// Screenshot collection with the same read progress events as the measurement collection.
    /// </summary>
    public interface IScreenshotCollection : IItemBaseWithRemoveCollection<IMeasurementNewScreenshotTzm>, IDisposable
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
