/*
 * A DataGridView text cell for values in a combined SI unit: it names CombinedSIUnitEditingControl
 * as its editor and turns cell text into a CombinedSIUnitValueAndUnitPair. Both
 * ExtractCellValueWithUnit overloads split text with the inherited ExtractValueAndUnit, from a
 * passed string or from the cell's FormattedValue, then hand the parts to CreateValueUnitPair. The
 * IDataGridViewEditingCell members report the edited formatted value and never flag a change.
 */
using System;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewEditingControlImplementations;

namespace Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewCellImplementations
{
    public class CustomCombinedSIUnitCell : UnitTextBoxCell, IDataGridViewEditingCell
    {
        /// <summary>
        /// The DataGridView hosts an editor of this type whenever a cell of this class enters edit
        /// mode.
        /// </summary>
        public override Type EditType
        {
            get
            {
                return (typeof(CombinedSIUnitEditingControl));
            }
        }

        /// <summary>
        /// Returns null when splitting fails or the number part does not parse; for '3.2 dBuV/m'
        /// the value is 3.2 and 'dBuV/m' is passed to the factory as unit text.
        /// </summary>
        public CombinedSIUnitValueAndUnitPair ExtractCellValueWithUnit(string cellstring)
        {
            string valueString, unitString;

            if (ExtractValueAndUnit(cellstring, out valueString, out unitString) == false)
                return null;

            return CreateValueUnitPair(valueString, unitString);
        }

        /// <summary>
        /// Same as the string overload, but reads the cell's own FormattedValue.
        /// </summary>
        public CombinedSIUnitValueAndUnitPair ExtractCellValueWithUnit()
        {
            string valueString, unitString;

            if (ExtractValueAndUnit(out valueString, out unitString) == false)
                return null;

            return CreateValueUnitPair(valueString, unitString);
        }

        private CombinedSIUnitValueAndUnitPair CreateValueUnitPair(string valueString, string unitString)
        {
            double value;
            // Default double parsing uses the current culture and allows the trailing space the
            // split leaves on the number, as in '3.2 '.
            if (!double.TryParse(valueString, out value))
                return null;

            // Whatever the factory returns for the unit text is stored in the pair without a
            // check.
            ICombinedSIUnit unitType = UnitFlyweightFactory.Instance.GetCombinedSIUnitFromString(unitString);
            return new CombinedSIUnitValueAndUnitPair(value, unitType);
        }

        #region Implementation of IDataGridViewEditingCell

        public object EditingCellFormattedValue
        {
            get
            {
                // Reports the cell's edited formatted value, the text currently being edited.
                return EditedFormattedValue;
            }
            set
            {
                throw new NotImplementedException("Don't know what to do here. but interface had to be implemented. until now it doesn't fail");
            }
        }

        public bool EditingCellValueChanged
        {
            get
            {
                // Always reports that no change is pending.
                return false;
            }
            set
            {
                // Mono's DataGridViewCell.SetValue sets this on every value change; the cell keeps
                // no editing state, so nothing is stored.
            }
        }

        public object GetEditingCellFormattedValue(DataGridViewDataErrorContexts context)
        {
            // The error context is ignored; the result is the same value as
            // EditingCellFormattedValue.
            var tmp = EditedFormattedValue;
            return tmp;
        }

        public void PrepareEditingCellForEdit(bool selectAll)
        {
            throw new NotImplementedException("Don't know what to do here. but interface had to be implemented. until now it doesn't fail");
        }
        #endregion
    }
}
