/*
 * Immutable pair of a double attenuation value and the IUnitExternalDeviceAttenuationFactor
 * resolved from its text. CustomExternalDeviceAttenuationFactorUnitCell builds it after splitting
 * cell text, and both fields are set only in the constructor and read through getters.
 */
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit.Interfaces;

namespace Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewCellImplementations
{
    /// <summary>
    /// Container which holds a value together with its physical unit
    /// </summary>
    public class ExternalDeviceAttenuationFactorValueAndUnitPair
    {
        private readonly double _unitValue;
        private readonly IUnitExternalDeviceAttenuationFactor _unit;

        public double UnitValue
        {
            get { return _unitValue; }
        }

        public IUnitExternalDeviceAttenuationFactor Unit
        {
            get { return _unit; }
        }

        public ExternalDeviceAttenuationFactorValueAndUnitPair(double value, IUnitExternalDeviceAttenuationFactor unit)
        {
            _unit = unit;
            _unitValue = value;
        }
    }
}
