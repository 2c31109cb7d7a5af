/*
 * Keeps the in-memory content of a measurement database: a measurement collection and a screenshot
 * collection, both created in the constructor and held until Dispose. Add and remove calls pass
 * straight to these collections. Read-progress events from both collections are relayed to
 * InfoSubmeasurementsRead and SubDataRead with the original sender, so subscribers do not need to
 * hook each collection. InfoMeasurementsRead is raised by the IsInfoMeasurementsRead setter
 * itself. Dispose unhooks the relays and disposes both collections.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Screenshots.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
    [Serializable]
    public abstract class DatabaseBase
       : ItemTryParseBase,
       IDatabaseBase
    {
        #region member
        private bool _isInfoMeasurementsRead;
        public event DbPartRead InfoMeasurementsRead;
        public event DbPartRead InfoSubmeasurementsRead;
        public event DbPartRead SubDataRead;

        private readonly MeasurementCollection _measurements;
        private readonly ScreenshotCollection _screenshots;
        #endregion
        #region ctor
        protected DatabaseBase()
        {
            _measurements = new MeasurementCollection();
            _screenshots = new ScreenshotCollection();

            RegisterMeasurementCollectionEvents();
        }
        #endregion

        #region IDatabaseBase Members

        public bool IsInfoMeasurementsRead
        {
            get
            {
                return _isInfoMeasurementsRead;
            }
            set
            {
                // Assigning the current value does nothing, so InfoMeasurementsRead fires only on
                // a real change in either direction, false to true or true to false.
                if (value == _isInfoMeasurementsRead) return;
                _isInfoMeasurementsRead = value;
                // Skips raising the event when nobody has subscribed.
                if (null != InfoMeasurementsRead)
                {
                    InfoMeasurementsRead(this, new DbReadingEventArgs());
                }
            }
        }

        public IMeasurementCollection Measurements
        {
            get
            {
                return _measurements;
            }
        }

        public bool TryAddMeasurement(IMeasurementNewTzm measurement)
        {
            return _measurements.TryAdd(measurement);
        }

        public int AddMeasurement(IMeasurementNewTzm measurement)
        {
            return _measurements.Add(measurement);
        }

        /// <summary>
        /// RemoveTzm and Remove are separate collection calls; Database uses this one when it
        /// deletes a measurement together with its file entry.
        /// </summary>
        public void RemoveMeasurementTzm(IMeasurementNewTzm measurement)
        {
            _measurements.RemoveTzm(measurement);
        }

        public void RemoveMeasurement(IMeasurementNewTzm measurement)
        {
            _measurements.Remove(measurement);
        }
        #endregion

        #region IDatabaseBase Members


        public IScreenshotCollection Screenshots
        {
            get
            {
                return _screenshots;
            }
        }

        public bool TryAddScreenshot(IMeasurementNewScreenshotTzm measurement)
        {
            return _screenshots.TryAdd(measurement);
        }

        public int AddScreenshot(IMeasurementNewScreenshotTzm measurement)
        {
            return _screenshots.Add(measurement);
        }

        public void RemoveScreenshotTzm(IMeasurementNewScreenshotTzm measurement)
        {
            _screenshots.RemoveTzm(measurement);
        }

        public void RemoveScreenshot(IMeasurementNewScreenshotTzm measurement)
        {
            _screenshots.Remove(measurement);
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Forwards sender and args unchanged, so a subscriber sees the original sender rather than
        /// this database.
        /// </summary>
        private void _measurements_InfoSubmeasurementsRead(object sender, DbReadingEventArgs args)
        {
            if (null != InfoSubmeasurementsRead)
            {
                InfoSubmeasurementsRead(sender, args);
            }
        }

        private void _measurements_SubDataRead(object sender, DbReadingEventArgs args)
        {
            if (null != SubDataRead)
            {
                SubDataRead(sender, args);
            }
        }

        /// <summary>
        /// Screenshot events go to the same two handlers as measurement events, so subscribers can
        /// tell them apart only through sender or args.
        /// </summary>
        private void RegisterMeasurementCollectionEvents()
        {
            _measurements.InfoSubmeasurementsRead += new DbPartRead(_measurements_InfoSubmeasurementsRead);
            _measurements.SubDataRead += new DbPartRead(_measurements_SubDataRead);
            _screenshots.InfoSubmeasurementsRead += new DbPartRead(_measurements_InfoSubmeasurementsRead);
            _screenshots.SubDataRead += new DbPartRead(_measurements_SubDataRead);
        }
        /// <summary>
        /// Removal works with new delegate instances because delegates with the same target and
        /// method compare equal.
        /// </summary>
        private void DeRegisterMeasurementCollectionEvents()
        {
            _measurements.InfoSubmeasurementsRead -= new DbPartRead(_measurements_InfoSubmeasurementsRead);
            _measurements.SubDataRead -= new DbPartRead(_measurements_SubDataRead);
            _screenshots.InfoSubmeasurementsRead -= new DbPartRead(_measurements_InfoSubmeasurementsRead);
            _screenshots.SubDataRead -= new DbPartRead(_measurements_SubDataRead);
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

        #region Dispose patterm
        private bool _disposed;
        /// <summary>
        /// The _disposed flag keeps a second call from unhooking or disposing the collections
        /// again. Only the disposing path touches managed objects.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // check if the Dispose() has been called before.
            if (!_disposed)
            {
                if (disposing)
                {
                    // Release managed resources.
                    DeRegisterMeasurementCollectionEvents();
                    _measurements.Dispose();
                    _screenshots.Dispose();
                }
            }
            _disposed = true;
        }

        #endregion

    }
}
