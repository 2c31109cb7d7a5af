using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.SoundLevelUnit.Interfaces
{
    /// <summary>
    /// A unit for sound level readings. Units carry no data: two units are equal when they have the same runtime type,
    /// and ToString gives the unit text.
    /// </summary>
    public interface ISoundLevelUnit : IItemBase, IEquatable<ISoundLevelUnit>
    {
    }
}
