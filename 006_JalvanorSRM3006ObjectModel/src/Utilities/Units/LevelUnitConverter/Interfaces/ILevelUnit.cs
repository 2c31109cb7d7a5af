using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces
{
    /// <summary>
    /// A unit for field strength and level values (V/m, A/m, W/m^2, dB units). Units carry no data: two units are equal when they have the same runtime type,
    /// and ToString gives the unit text.
    /// </summary>
    public interface ILevelUnit : IItemBase, IEquatable<ILevelUnit>
    {
    }
}
