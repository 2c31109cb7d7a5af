/*
 * Immutable event data carrying one measurement and, optionally, one of its sub-measurements. The
 * constructors chain downward. The parameterless one passes null for the measurement, and the
 * one-argument form passes null for the sub-measurement, so handlers must expect either property
 * to be null.
 */
namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common
{
    using System;

    using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

    public class DbReadingEventArgs : EventArgs
    {
        #region Constructors and Destructors

        public DbReadingEventArgs()
            : this(null)
        {
        }

        public DbReadingEventArgs(IMeasurementNewTzm measurement)
            : this(measurement, null)
        {
        }

        public DbReadingEventArgs(IMeasurementNewTzm measurement, ISubMeasurementTzm subMeasurement)
        {
            _measurement = measurement;
            _subMeasurement = subMeasurement;
        }
        #endregion
        #region Fields

        private readonly IMeasurementNewTzm _measurement;

        private readonly ISubMeasurementTzm _subMeasurement;
        #endregion
        #region Properties

        public IMeasurementNewTzm Measurement
        {
            get { return _measurement; }
        }

        public ISubMeasurementTzm SubMeasurement
        {
            get { return _subMeasurement; }
        }
        #endregion
    }
}
