/*
 * Read-only trigger settings: mode, level, delay, edge, trigger date, and time span and time
 * resolution as doubles.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  public interface ITriggerData
  {
    TriggerMode Triggermode { get; }

    float TriggerLevel { get; }

    float TriggerDelay { get; }

    TriggerEdge TriggerEdge { get; }

    DateTime TriggerDate { get; }

    double TimeSpan { get; }

    double TimeResolution { get; }
  }
}
