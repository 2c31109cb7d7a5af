/*
 * Declares a read-only common value for the condensed safety measurement: service name, RBW,
 * frequency limits and group index. Implementers must also support cloning and typed equality.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety_Condensd
{
    public interface ITraceCommonSafety_ConValueTzm : ICloneable, IEquatable<ITraceCommonSafety_ConValueTzm>
    {
        String ServiceName { get; }
        Double Rbw { get; }
        Double Fmin { get; }
        Double Fmax { get; }
        int GroupIndex { get; }
    }
}
