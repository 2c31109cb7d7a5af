/*
 * Exposes the trigger settings of a measurement as getters only: mode, level, delay, edge, trigger
 * date, time span and time resolution. They change only as one block, because both setters take
 * all seven values in the same order as the getters are declared.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces
{
    public interface ITriggerData : ITryParsePattern
    {
        TriggerMode Triggermode { get; }
        float TriggerLevel { get; }
        float TriggerDelay { get; }
        TriggerEdge Triggeredge { get; }
        DateTime TriggerDate { get; }
        double TimeSpan { get; }
        double TimeResolution { get; }

        void SetTriggerData(TriggerMode triggerMode, float triggerLevel, float triggerDelay,
                            TriggerEdge triggerEdge, DateTime triggerDate, double timeSpan,
                            double timeResolution);

        /// <summary>
        /// Bool-returning form of SetTriggerData with the same seven parameters.
        /// </summary>
        bool TrySetTriggerData(TriggerMode triggerMode, float triggerLevel, float triggerDelay,
                               TriggerEdge triggerEdge, DateTime triggerDate, double timeSpan,
                               double timeResolution);
    }

}
