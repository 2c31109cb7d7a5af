/*
 * Declares the scope spectrogram trace collection, which adds frequency, time and size settings to
 * the generic collection of scope spectrogram traces and values. Four settings are read through
 * get-only properties and changed through paired Set and TrySet methods.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces
{
    /// <summary>
    /// Collection of ITraceCollectionScopeSgram
    /// </summary>
    public interface ITraceCollectionsScopeSgramTzm : ITraceCollectionsTzm<ITraceScopeSgramTzm, ITraceScopeValueTzm>
    {
        double DeltaFrequency { get; }
        void SetDeltaFrequency(double aValue);
        /// <summary>
        /// The TrySet form returns a bool, so callers can check whether the value was accepted.
        /// </summary>
        bool TrySetDeltaFrequency(double aValue);

        double DeltaTime { get; }
        void SetDeltaTime(double aValue);
        bool TrySetDeltaTime(double aValue);

        double FrequencyStart { get; }
        void SetFrequencyStart(double aValue);
        bool TrySetFrequencyStart(double aValue);

        long MaxNoOfLines { get; }
        void SetMaxNoOfLines(long aValue);
        bool TrySetMaxNoOfLines(long aValue);

        int MaxTraces { get; }

        /// <summary>
        /// Unlike the paired settings above, this value has a plain setter and no TrySet variant.
        /// </summary>
        short NoOfDetectorsUsed { get; set; }

        bool Overdriven { get; }
    }
}
