/*
 * Frequency point variant in which both change methods gain a fireItemChanged flag. The flagless
 * overloads from IFrequencyPointEntryInternal remain available alongside them.
 */
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces
{
    public interface IFrequencyPointEntryInternalFieldPoint : IFrequencyPointEntryInternal
    {
        void ChangeFrequencyValue(double value, ICombinedSIUnit unit, bool fireItemChanged);
        bool TryChangeFrequencyValue(double value, ICombinedSIUnit unit, bool fireItemChanged);
    }

}
