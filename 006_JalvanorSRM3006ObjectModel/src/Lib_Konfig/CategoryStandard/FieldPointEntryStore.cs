using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard
{
    /// <summary>
    /// Holds the values of a field point entry for rollback
    /// </summary>
    [Serializable]
    internal class FieldPointEntryStore
    {
        #region FieldMembers ------------------------------------------------------------------

        /// <summary>
        /// Start frequency value
        /// </summary>
        private readonly double _startFrequency;

        /// <summary>
        /// Start frequency unit
        /// </summary>
        private readonly ICombinedSIUnit _startFreqUnit;

        /// <summary>
        /// Stop frequency value
        /// </summary>
        private readonly double _stopFrequency;

        /// <summary>
        /// Stop frequency unit
        /// </summary>
        private readonly ICombinedSIUnit _stopFreqUnit;

        /// <summary>
        /// Value entered by user
        /// </summary>
        private readonly double _valueForFrequencyRange;

        /// <summary>
        /// Unit of value entered by user
        /// </summary>
        private readonly ILevelUnit _valueForFrequencyRangeUnit;

        /// <summary>
        /// Formula
        /// </summary>
        private readonly FieldFrequencyFormula _formula;

        /// <summary>
        /// Formula value
        /// </summary>
        private readonly float _formulaValue;

        #endregion -----------------------------------------------------------------------------

        /// <summary>
        /// Constructor, stores the values of the entry
        /// </summary>
        /// <param name="entry">entry to store</param>
        internal FieldPointEntryStore(IFieldPointEntry entry)
        {
            // The snapshot holds only the inputs. Derived values are rebuilt by recalculation on
            // restore.
            _startFrequency = entry.StartFrequency;
            _startFreqUnit = entry.StartFrequencyUnit;
            _stopFrequency = entry.StopFrequency;
            _stopFreqUnit = entry.StopFrequencyUnit;
            _valueForFrequencyRange = entry.ValueForFrequencyRange;
            _valueForFrequencyRangeUnit = entry.ValueForFrequencyRangeUnit;
            _formula = entry.Formula;
            _formulaValue = entry.FormulaValue;
        }

        /// <summary>
        /// Restores the stored values into the entry without firing the ItemChanged event
        /// </summary>
        /// <param name="entry">entry to restore</param>
        internal void RestoreEntry(IFieldPointEntryInternal entry)
        {
            // The result is ignored. Restoring goes through the same validation, so a stored state
            // that no longer validates would leave the entry partly changed. Passing false avoids
            // raising ItemChanged during rollback.
            entry.TryChangeEntry(_startFrequency, _startFreqUnit, _stopFrequency, _stopFreqUnit, _valueForFrequencyRange, _valueForFrequencyRangeUnit, _formula, _formulaValue, false);
        }
    }
}
