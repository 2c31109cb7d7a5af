using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces
{
    /// <summary>
    /// Interface of Collection of TraceValueSpectrum
    /// </summary>
    public interface ITraceCollectionSpectrumTzm : ITraceCollectionTzm<ITraceSpectrumTzm, ITraceSpectrumValueTzm>
    {
        /// <summary>
        /// number spatial averages
        /// </summary>
        long NumberSpatialAverages { get; }

        /// <summary>
        /// Try set NumberSpatialAverages
        /// </summary>
        /// <param name="numberSpatialAverages">number spatial averages</param>
        /// <returns>True if valid value otherwise false</returns>
        Boolean TrySetNumberSpatialAverages(long numberSpatialAverages);

        /// <summary>
        /// Set number spatial averages
        /// </summary>
        /// <param name="numberSpatialAverages">number spatial averages</param>
        void SetNumberSpatialAverages(long numberSpatialAverages);
        /// <summary>
        /// DeltaFrequency in Hz
        /// </summary>
        double DeltaFrequency { get; }
        /// <summary>
        /// Set DeltaFrequency
        /// </summary>
        /// <param name="value">DeltaFrequency in Hz</param>
        void SetDeltaFrequency(double value);
        /// <summary>
        /// Try set DeltaFrequency
        /// </summary>
        /// <param name="value">DeltaFrequency in Hz</param>
        /// <returns>True if valid value otherwise false</returns>
        Boolean TrySetDeltaFrequency(double value);
    }
}
