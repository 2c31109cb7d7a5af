using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Screenshots.Interfaces;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces
{
    /// <summary>
    /// Handler for progress events raised while parts of the stored data are read.
    /// </summary>
    public delegate void DbPartRead(object sender, DbReadingEventArgs args);
   
    /// <summary>
    /// Common contract of file database and device memory: measurement and screenshot collections,
    /// read progress events and disposal.
    /// </summary>
    public interface IDatabaseBase : IItemBase, ITryParsePattern, IDisposable
    {
        #region events for DatabaseControl or monitoring purposes
        /// <summary>
        /// Occurs when everything in the base of the measurements was read or during operation
        /// </summary>
        event DbPartRead InfoMeasurementsRead;

        /// <summary>
        /// Occurs when all the submeasurement base was read from the xml db
        /// </summary>
        event DbPartRead InfoSubmeasurementsRead;

        /// <summary>
        /// Occurs when a submeasurement is fully read
        /// </summary>
        event DbPartRead SubDataRead;
        #endregion

        #region measurements
        /// <summary>
        /// Storage for measurement data
        /// For performance reasons always use method <see cref="TryAddMeasurement"/> for adding <see cref="Measurement"/> objects. Method <see cref="AddMeasurement"/> will throw an exception when adding failed
        /// </summary>
        IMeasurementCollection Measurements { get; }

        /// <summary>
        /// Adds a new measurement to the measurement collection
        /// In case of adress zero overtake this value otherwise determine automatically the next free adress and pass to measurement object
        /// </summary>
        /// <param name="measurement">The meaurement object to be added</param>
        /// <returns>True if adding was successful, false if memory maximum has been exceeded or memory adress is in use</returns>
        bool TryAddMeasurement(IMeasurementNewTzm measurement);

        /// <summary>
        /// Adds a new measurement to the measurement collection
        /// In case of adress zero overtake this value, otherwise determine automatically the next free adress and pass to measurement object
        /// </summary>
        /// <param name="measurement">The meaurement object to be added</param>
        /// <returns>Memory adress of measurement or MaxLength +1 if memory was exceeded</returns>
        int AddMeasurement(IMeasurementNewTzm measurement);

        /// <summary>
        /// Removes a measurement from the measurement collection
        /// </summary>
        /// <param name="measurement">The meaurement object to be removed</param>
        void RemoveMeasurementTzm(IMeasurementNewTzm measurement);

        /// <summary>
        /// Removes a measurement from the measurement collection. Do not use directly, use Measurements.Remove(measurement) instead
        /// </summary>
        /// <param name="measurement">The meaurement object to be removed</param>
        void RemoveMeasurement(IMeasurementNewTzm measurement);
        #endregion

        #region screenshots
        /// <summary>
        /// Storage for screenshot data
        /// For performance reasons always use method <see cref="TryAddScreenshot"/> for adding <see cref="MeasurementListItemScreenshot"/> objects. Method <see cref="AddScreenshot"/> will throw an exception when adding failed
        /// </summary>
        IScreenshotCollection Screenshots { get; }

        /// <summary>
        /// Adds a new screenshot to the screenshot collection
        /// In case of adress zero overtake this value otherwise determine automatically the next free adress and pass to measurement object
        /// </summary>
        /// <param name="measurement">The measurement object to be added</param>
        /// <returns>True if adding was successful, false if memory maximum has been exceeded or memory adress is in use</returns>
        bool TryAddScreenshot(IMeasurementNewScreenshotTzm measurement);

        /// <summary>
        /// Adds a new screenshot to the screenshot collection
        /// In case of adress zero overtake this value otherwise determine automatically the next free adress and pass to measurement object
        /// </summary>
        ///<param name="measurement">The measurement object to be added</param>
        /// <returns>Memory adress of measurement or MaxLength +1 if memory was exceeded</returns>
        int AddScreenshot(IMeasurementNewScreenshotTzm measurement);

        /// <summary>
        /// Removes a screenshot from the screenshot collection
        /// </summary>
        /// <param name="measurement">The measurement object to be removed</param>
        void RemoveScreenshotTzm(IMeasurementNewScreenshotTzm measurement);

        /// <summary>
        /// Removes a screenshot from the screenshot collection. Do not use directly, use Screenshots.Remove(measurement) instead
        /// </summary>
        /// <param name="measurement">The measurement object to be removed</param>
        void RemoveScreenshot(IMeasurementNewScreenshotTzm measurement);

        #endregion
        /// <summary>
        /// True if all measurement stuff was read from db
        /// </summary>
        bool IsInfoMeasurementsRead { get; set; }

        
    }
}
