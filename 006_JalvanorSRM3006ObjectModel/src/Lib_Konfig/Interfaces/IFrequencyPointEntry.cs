/*
 * Read-only view of one frequency point. The number is paired with its ICombinedSIUnit, so the
 * number alone does not fix the frequency.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces
{
    public interface IFrequencyPointEntry : IItemBase, IEquatable<IFrequencyPointEntry>, ITryParsePattern
    {
        double Frequency { get; }
        ICombinedSIUnit FrequencyUnit { get; }
    }
}
