using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.ActivityUnit.Interfaces
{
    /// <summary>
    /// A unit for activity readings (dBm, dBV, dBmV, dBuV, raw values). Units carry no data: two units are equal when they have the same runtime type,
    /// and ToString gives the unit text.
    /// </summary>
    public interface IActivityUnit : IItemBase, IEquatable<IActivityUnit>
    {
    }
}
