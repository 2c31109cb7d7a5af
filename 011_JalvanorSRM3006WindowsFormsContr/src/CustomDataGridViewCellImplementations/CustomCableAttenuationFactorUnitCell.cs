/*
 * Converts the text of a grid cell holding a number and a cable attenuation factor unit into a
 * CableAttenuationFactorValueAndUnitPair, and selects CableAttenuationFactorUnitEditingControl for
 * editing. Text is split by the base ExtractValueAndUnit, the number is parsed with the current
 * culture, and the unit is looked up by its text in UnitFlyweightFactory. A failed split or parse
 * returns null.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewEditingControlImplementations;

namespace Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewCellImplementations
{
    public class CustomCableAttenuationFactorUnitCell : UnitTextBoxCell
    {
        public override Type EditType
        {
            get { return typeof(CableAttenuationFactorUnitEditingControl); }
        }

        public CableAttenuationFactorValueAndUnitPair ExtractCellValueWithUnit(string cellstring)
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
        /// Parameterless overload: the base class chooses the source text.
        /// </summary>
        public CableAttenuationFactorValueAndUnitPair ExtractCellValueWithUnit()
        {
            string valueString;
            string unitString;
            if (!ExtractValueAndUnit(out valueString, out unitString))
            {
                return null;
            }
            return CreateValueUnitPair(valueString, unitString);
        }

        private CableAttenuationFactorValueAndUnitPair CreateValueUnitPair(string valueString, string unitString)
        {
            double unitValue;
            // A failed current-culture parse returns null instead of throwing.
            if (!double.TryParse(valueString, out unitValue))
            {
                return null;
            }
            var singleton = UnitFlyweightFactory.Instance;
            // The looked-up unit is passed on unchecked.
            IUnitCableAttenuationFactor mnolUnit = singleton.GetCableAttenuationUnitFromString(unitString);
            return new CableAttenuationFactorValueAndUnitPair(unitValue, mnolUnit);
        }
    }
}
