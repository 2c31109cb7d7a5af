/*
 * Immutable pair of a float value and its IActivityUnit, created by CustomMNOLUnitCell once cell
 * text has been split and parsed; the constructor sets both fields, which can only be read
 * afterwards.
 */
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ActivityUnit.Interfaces;

namespace Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewCellImplementations
{
    /// <summary>
    /// Container which holds a value together with its physical unit
    /// </summary>
    public class MNOLValueAndUnitPair
    {
        private readonly float _unitValue;
        private readonly IActivityUnit _unit;

        public float UnitValue
        {
            get { return _unitValue; }
        }

        public IActivityUnit Unit
        {
            get { return _unit; }
        }

        public MNOLValueAndUnitPair(float value, IActivityUnit unit)
        {
            _unit = unit;
            _unitValue = value;
        }
    }
}
