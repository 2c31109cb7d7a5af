using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;


namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts.Interfaces
{
    /// <summary>
    /// internal used - public only due to inernal xml conversion and calibration
    /// </summary>
    internal interface ISubMeasurementUmtsInternal : ISubMeasurementUmtsTzm
    {
        /// <summary>
        /// Gets or sets the trace collection.
        /// </summary>
        /// <value>
        /// The trace collection of a umts measurement.
        /// </value>
        ITraceCollectionUmtsTzm TraceCollection { get; set; }

        /// <summary>
        /// Gets or sets the averaging method.
        /// </summary>
        /// <value>
        /// The averaging method.
        /// </value>
        AveragingMethodTzm AveragingMethod { get; set; }

        /// <summary>
        /// Gets or sets the noise cap data.
        /// </summary>
        /// <value>
        /// The noise cap data.
        /// </value>
        NoiseCapData NoiseCapData { get; set; }

        /// <summary>
        /// Gets or sets the y data.
        /// </summary>
        /// <value>
        /// The y data.
        /// </value>
        YDataTzm YData { get; set; }

        /// <summary>
        /// Gets or sets the power correction.
        /// </summary>
        /// <value>
        /// The power correction.
        /// </value>
        PowerCorrection PowerCorrection { get; set; }
    }
}
