/*
 * A DataGridView text cell whose values pair a float with an IActivityUnit: it edits through
 * MNOLUnitEditingControl and parses its text into an MNOLValueAndUnitPair. Splitting is inherited
 * from UnitTextBoxCell, and CreateValueUnitPair then parses the number and looks up the unit by
 * its text.
 */
using System;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ActivityUnit.Interfaces;
using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewEditingControlImplementations;

namespace Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewCellImplementations
{
    public class CustomMNOLUnitCell : UnitTextBoxCell
    {
        public override Type EditType
        {
            get
            {
                return (typeof(MNOLUnitEditingControl));
            }
        }

        public MNOLValueAndUnitPair ExtractCellValueWithUnit(string cellstring)
        {
            string valueString, unitString;

            if (ExtractValueAndUnit(cellstring, out valueString, out unitString) == false)
                return null;

            return CreateValueUnitPair(valueString, unitString);
        }

        public MNOLValueAndUnitPair ExtractCellValueWithUnit()
        {
            string valueString, unitString;

            if (ExtractValueAndUnit(out valueString, out unitString) == false)
                return null;

            return CreateValueUnitPair(valueString, unitString);
        }

        private MNOLValueAndUnitPair CreateValueUnitPair(string valueString, string unitString)
        {

            // The value is parsed as a float, so it has single precision; null is returned when
            // the text before the first letter is not a number, and that includes text with no
            // letters at all.
            float value;
            if (!float.TryParse(valueString, out value))
                return null;

            IActivityUnit unitType = UnitFlyweightFactory.Instance.GetActivityUnitFromString(unitString);
            return new MNOLValueAndUnitPair(value, unitType);
        }
    }
}
