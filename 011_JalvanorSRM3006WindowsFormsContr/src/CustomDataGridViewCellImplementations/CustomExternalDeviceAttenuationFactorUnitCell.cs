/*
 * A DataGridView text cell for external device attenuation factors: it edits through
 * ExternalDeviceAttenuationFactorUnitEditingControl and converts its text into an
 * ExternalDeviceAttenuationFactorValueAndUnitPair. Each ExtractCellValueWithUnit overload splits
 * the text, given or taken from FormattedValue, with the inherited ExtractValueAndUnit, and then
 * CreateValueUnitPair parses the parts.
 */
using System;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewEditingControlImplementations;

namespace Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewCellImplementations
{
    public class CustomExternalDeviceAttenuationFactorUnitCell : UnitTextBoxCell
    {
        public override Type EditType
        {
            get
            {
                return (typeof(ExternalDeviceAttenuationFactorUnitEditingControl));
            }
        }

        public ExternalDeviceAttenuationFactorValueAndUnitPair ExtractCellValueWithUnit(string cellstring)
        {
            string valueString, unitString;

            if (ExtractValueAndUnit(cellstring, out valueString, out unitString) == false)
                return null;

            return CreateValueUnitPair(valueString, unitString);
        }

        public ExternalDeviceAttenuationFactorValueAndUnitPair ExtractCellValueWithUnit()
        {
            string valueString, unitString;

            if (ExtractValueAndUnit(out valueString, out unitString) == false)
                return null;

            return CreateValueUnitPair(valueString, unitString);
        }

        private ExternalDeviceAttenuationFactorValueAndUnitPair CreateValueUnitPair(string valueString, string unitString)
        {

            double value;
            // Text with no letters leaves the number part empty, so '6' fails here and null is
            // returned, while '6 dB' gives 6 with unit text 'dB'.
            if (!double.TryParse(valueString, out value))
                return null;

            // The unit text is resolved by the factory and the result is stored as returned.
            IUnitExternalDeviceAttenuationFactor unitType = UnitFlyweightFactory.Instance.GetExternalDeviceAttenuationUnitFromString(unitString);
            return new ExternalDeviceAttenuationFactorValueAndUnitPair(value, unitType);
        }
        }
}
