using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces
{
    /// <summary>
    /// Collection of ITraceCollectionSpectrumSgram
    /// </summary>
    public interface ITraceCollectionsSpectrumSgramTzm : ITraceCollectionsTzm<ITraceSpectrumSgramTzm, ITraceSpectrumValueTzm>
    {
        /// <summary>
        /// Average delta time
        /// </summary>
        uint AvgDeltaTime { get; }

        /// <summary>
        /// Set AvgDeltaTime
        /// </summary>
        /// <param name="value">AvgDeltaTime</param>
        void SetAvgDeltaTime(uint value);

        /// <summary>
        /// Try set AvgDeltaTime
        /// </summary>
        /// <param name="value">AvgDeltaTime</param>
        /// <returns>True if valid value, otherwise false</returns>
        bool TrySetAvgDeltaTime(uint value);

        /// <summary>
        /// Delta frequency in Hz
        /// </summary>
        double DeltaFrequency { get; }

        /// <summary>
        /// Set delta frequency
        /// </summary>
        /// <param name="value">DeltaFrequency in Hz</param>
        void SetDeltaFrequency(double value);

        /// <summary>
        /// try to set delta frequency
        /// </summary>
        /// <param name="value">DeltaFrequency in Hz</param>
        /// <returns>True if valid value, otherwise false</returns>
        bool TrySetDeltaFrequency(double value);

        /// <summary>
        /// Frequency start in Hz
        /// </summary>
        double FrequencyStart { get; }

        /// <summary>
        /// Set FrequencyStart
        /// </summary>
        /// <param name="value">FrequencyStart in Hz</param>
        void SetFrequencyStart(double value);

        /// <summary>
        /// Try to set FrequencyStart
        /// </summary>
        /// <param name="value">FrequencyStart in Hz</param>
        /// <returns>True if valid value, otherwise false</returns>
        bool TrySetFrequencyStart(double value);

        /// <summary>
        /// Frequency condensed
        /// </summary>
        bool IsFrequencyCondensed { get; set; }

        /// <summary>
        /// Max number of lines
        /// </summary>
        long MaxNoOfLines {get;}

        /// <summary>
        /// Set Max number of lines
        /// </summary>
        /// <param name="value">Max number of lines</param>
        void SetMaxNoOfLines(long value);

        /// <summary>
        /// Try set max number of lines
        /// </summary>
        /// <param name="value">Max number of lines</param>
        /// <returns>True if valid value, otherwise false</returns>
        bool TrySetMaxNoOfLines(long value);

        /// <summary>
        /// Number of detectors used
        /// </summary>
        short NoOfDetectorsUsed { get; set; }
    }
}
