/*
 * Pairs a cable attenuation factor number with the unit it is expressed in; both are set once by
 * the constructor and only read afterwards.
 */
namespace Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewCellImplementations
{
	public class CableAttenuationFactorValueAndUnitPair
	{
		private readonly double _unitValue;
		private readonly Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces.IUnitCableAttenuationFactor _unit;

		public double UnitValue { get { return _unitValue; } }
		public Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces.IUnitCableAttenuationFactor Unit { get { return _unit; } }

		/// <summary>
		/// Stores both arguments as given, with no conversion or null check.
		/// </summary>
		public CableAttenuationFactorValueAndUnitPair(double value, Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces.IUnitCableAttenuationFactor unit)
		{
			_unit = unit;
			_unitValue = value;
		}
	}
}
