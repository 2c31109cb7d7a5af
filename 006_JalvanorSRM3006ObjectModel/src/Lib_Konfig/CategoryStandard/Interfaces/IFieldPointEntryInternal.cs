/*
 * Gives a field point entry a write side. Beyond the frequency setters it gets through
 * IFrequencyPointEntryInternal, one call replaces the start and stop frequency, each with its own
 * ICombinedSIUnit, a level value with its ILevelUnit, a FieldFrequencyFormula and a float formula
 * value.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces
{
    public interface IFieldPointEntryInternal : IFieldPointEntry, IFrequencyPointEntryInternal
    {
        /// <summary>
        /// ChangeEntry returns nothing, while both TryChangeEntry overloads report their outcome as
        /// a bool.
        /// </summary>
        void ChangeEntry(double startFrequency, ICombinedSIUnit startFrequencyUnit, double stopFrequency, ICombinedSIUnit stopFrequencyUnit, double valueForFrequencyRange, ILevelUnit valueForFrequencyRangeUnit, FieldFrequencyFormula formula, float formulaValue);
        bool TryChangeEntry(double startFrequency, ICombinedSIUnit startFrequencyUnit, double stopFrequency, ICombinedSIUnit stopFrequencyUnit, double valueForFrequencyRange, ILevelUnit valueForFrequencyRangeUnit, FieldFrequencyFormula formula, float formulaValue);
        /// <summary>
        /// Unlike the other TryChangeEntry, this overload takes a FireItemChanged flag, so the
        /// caller decides per call whether an item-changed notice goes out.
        /// </summary>
        bool TryChangeEntry(double startFrequency, ICombinedSIUnit startFrequencyUnit, double stopFrequency, ICombinedSIUnit stopFrequencyUnit, double valueForFrequencyRange, ILevelUnit valueForFrequencyRangeUnit, FieldFrequencyFormula formula, float formulaValue, bool FireItemChanged);
    }
}
