/*
 * Declares a condensed safety trace value: a base trace value plus a read-only noise flag and
 * group name.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces
{
    public interface ITraceSafety_ConValueTzm : ITraceBaseValue
    {
        NoiseFlagsTzm NoiseFlag
        {
            get;
        }

        String GroupName
        {
            get;
        }
    }
}
