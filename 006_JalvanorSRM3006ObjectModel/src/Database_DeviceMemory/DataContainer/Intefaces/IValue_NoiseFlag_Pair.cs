/*
 * Couples a float trace value with its NoiseFlagsTzm flag. Both are read-only and are replaced
 * together through SetValuePair or TrySetValuePair, and pairs can be cloned and compared through
 * IEquatable.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces
{
    /// <summary>
    /// Trace Value (for Value and Noiseflag)
    /// </summary>
    public interface IValue_NoiseFlag_Pair : ITryParsePattern, ICloneable, IEquatable<IValue_NoiseFlag_Pair>
    {
        float Value { get; }
        NoiseFlagsTzm Flag { get; }

        void SetValuePair(float value, NoiseFlagsTzm flag);
        bool TrySetValuePair(float value, NoiseFlagsTzm flag);
    }

}
