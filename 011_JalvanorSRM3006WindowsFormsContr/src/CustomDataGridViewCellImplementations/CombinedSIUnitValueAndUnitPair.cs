/*
 * Immutable pair of a parsed double and the ICombinedSIUnit resolved for it.
 * CustomCombinedSIUnitCell builds it after splitting cell text, and both values are set once in
 * the constructor and then only read.
 */
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewCellImplementations
{
    /// <summary>
    /// Container which holds a value together with its physical unit
    /// </summary>
    public class CombinedSIUnitValueAndUnitPair
    {
        private readonly double _unitValue;
        private readonly ICombinedSIUnit _unit;

        public double UnitValue
        {
            get { return _unitValue; }
        }

        public ICombinedSIUnit Unit
        {
            get { return _unit; }
        }

        /// <summary>
        /// No checks are made, so a null unit is stored as given.
        /// </summary>
        public CombinedSIUnitValueAndUnitPair(double value, ICombinedSIUnit unit)
        {
            _unit = unit;
            _unitValue = value;
        }
    }
}
