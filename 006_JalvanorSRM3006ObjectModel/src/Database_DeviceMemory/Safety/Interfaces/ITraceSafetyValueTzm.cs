/*
 * Declares a safety trace value: a base trace value plus a read-only noise flag, service name,
 * RBW, and minimum and maximum frequency.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces
{
    public interface ITraceSafetyValueTzm : ITraceBaseValue
    {
        NoiseFlagsTzm NoiseFlag
        {
            get;
        }

        String ServiceName
        {
            get;
        }

        Double Rbw
        {
            get;
        }

        Double FrequencyMinimum
        {
            get;
        }

        Double FrequencyMaximum
        {
            get;
        }
    }
}
