/*
 * Turns the text of a grid cell holding a number and an antenna factor unit into a value-and-unit
 * pair, and makes the grid use AntennaFactorUnitEditingControl when the cell is edited. Both
 * public overloads split the text with the base class's ExtractValueAndUnit and share the parsing
 * and unit lookup in CreateValueUnitPair. A failed split or a failed number parse yields null
 * rather than an exception.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;
using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewEditingControlImplementations;

namespace Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewCellImplementations
{
    public class CustomAntennaFactorUnitCell : UnitTextBoxCell
    {
        /// <summary>
        /// DataGridView creates an editing control of this type when the cell enters edit mode.
        /// </summary>
        public override Type EditType
        {
            get { return typeof(AntennaFactorUnitEditingControl); }
        }

        public AntennaFactorValueAndUnitPair ExtractCellValueWithUnit(string cellstring)
        {
            string valueString;
            string unitString;
            if (!ExtractValueAndUnit(cellstring, out valueString, out unitString))
            {
                return null;
            }
            return CreateValueUnitPair(valueString, unitString);
        }

        /// <summary>
        /// Works like the string overload, but calls the base class's parameterless
        /// ExtractValueAndUnit, so the base class chooses the source text.
        /// </summary>
        public AntennaFactorValueAndUnitPair ExtractCellValueWithUnit()
        {
            string valueString;
            string unitString;
            if (!ExtractValueAndUnit(out valueString, out unitString))
            {
                return null;
            }
            return CreateValueUnitPair(valueString, unitString);
        }

        private AntennaFactorValueAndUnitPair CreateValueUnitPair(string valueString, string unitString)
        {
            double unitValue;
            // The number is parsed with the current thread culture, and a failed parse returns
            // null.
            if (!double.TryParse(valueString, out unitValue))
            {
                return null;
            }
            var singleton = UnitFlyweightFactory.Instance;
            // The factory's result for the unit text is stored as is; this method does not check
            // it.
            IUnitAntennaFactor mnolUnit = singleton.GetAntennaFactorUnitFromString(unitString);
            return new AntennaFactorValueAndUnitPair(unitValue, mnolUnit);
        }
    }

    /// <summary>
    /// Immutable pair of a parsed number and its antenna factor unit; both values are fixed in the
    /// constructor.
    /// </summary>
    public class AntennaFactorValueAndUnitPair
    {
        private readonly double _unitValue;

        public double UnitValue
        {
            get { return _unitValue; }
        }

        private readonly IUnitAntennaFactor _unit;

        public IUnitAntennaFactor Unit
        {
            get { return _unit; }
        }

        public AntennaFactorValueAndUnitPair(double value, IUnitAntennaFactor unit)
        {
            _unit = unit;
            _unitValue = value;
        }
    }
}
