using System;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces
{
    /// <summary>
    /// interface defines a single float value of a trace
    /// </summary>
    public interface ITraceBaseValue : ITraceBaseValueGeneric<float>, ICloneable, IEquatable<ITraceBaseValue>
    {
    }
}
