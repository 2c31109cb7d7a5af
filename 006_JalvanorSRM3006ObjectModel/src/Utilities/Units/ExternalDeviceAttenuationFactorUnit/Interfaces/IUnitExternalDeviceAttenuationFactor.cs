using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit.Interfaces
{
    /// <summary>
    /// A unit for the attenuation or gain of an external device. Units carry no data: two units are equal when they have the same runtime type,
    /// and ToString gives the unit text.
    /// </summary>
    public interface IUnitExternalDeviceAttenuationFactor : IItemBase, IEquatable<IUnitExternalDeviceAttenuationFactor>
    {
    }
}
