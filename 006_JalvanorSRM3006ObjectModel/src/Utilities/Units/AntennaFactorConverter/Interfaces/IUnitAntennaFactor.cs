using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces
{
    /// <summary>
    /// A unit for antenna factors (dBi, dB/m). Units carry no data: two units are equal when they have the same runtime type,
    /// and ToString gives the unit text.
    /// </summary>
    public interface IUnitAntennaFactor : IItemBase, IEquatable<IUnitAntennaFactor>
    {
    }
}
