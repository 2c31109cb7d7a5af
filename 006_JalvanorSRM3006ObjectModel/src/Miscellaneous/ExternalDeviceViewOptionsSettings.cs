/*
 * View options for an external device. They hold two plot lines, each with an ARGB colour and a
 * width from 1 to 5, plus a selected attenuation unit. The constructor starts with the decibel
 * unit and two lines of width 1. Setting SelectedUnit to text that matches the decibel unit also
 * updates the typed SelectedUnitExternalDeviceAttenuationFactor. FillUnitList rebuilds UnitList
 * with the text of every ExternalDeviceFactorUnitKeys value.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Miscellaneous
{
	public class ExternalDeviceViewOptionsSettings : ViewOptionsSettings, ILine1Available, ILine2Available
	{
		private int _lineColor1Argb;
		private byte _lineWidth1;
		private int _lineColor2Argb;
		private byte _lineWidth2;
		private IUnitExternalDeviceAttenuationFactor _selectedUnitExternalDeviceAttenuationFactor;
		private IUnitExternalDeviceAttenuationFactor _externalDeviceAttenuationUnit;


		public ExternalDeviceViewOptionsSettings()
		{
			this.SelectedUnitExternalDeviceAttenuationFactor = DefaultUnitExternalDeviceAttenuationFactor;

			this.LineColor1Argb = -65536; // .net recognizes "Color.Red" as -65536
			this.LineWidth1 = 1;

			this.LineColor2Argb = -16776961; // .net recognizes "Color.Blue" as -16776961
			this.LineWidth2 = 1;
		}

		protected override void FillUnitList()
		{
			// Clearing first means repeated calls rebuild the list instead of appending
			// duplicates.
			this.UnitList.Clear();
			foreach (ExternalDeviceFactorUnitKeys key in Enum.GetValues(typeof(ExternalDeviceFactorUnitKeys)))
			{
				this.UnitList.Add(UnitFlyweightFactory.Instance.GetExternalDeviceAttenuationUnit(key).ToString());
			}
		}
		public int LineColor1Argb
		{
			get
			{
				return _lineColor1Argb;
			}

			set
			{
				_lineColor1Argb = value;
			}
		}
		public byte LineWidth1
		{
			get
			{
				return _lineWidth1;
			}

			set
			{
				// A width outside 1–5 is silently ignored and the previous value stays. Setting 0
				// or 6 on a new instance leaves it at 1.
				if (value < 1 || value > 5 )
				{
					return;
				}
				_lineWidth1 = value;
			}
		}
		public int LineColor2Argb
		{
			get
			{
				return _lineColor2Argb;
			}

			set
			{
				_lineColor2Argb = value;
			}
		}
		public byte LineWidth2
		{
			get
			{
				return _lineWidth2;
			}

			set
			{
				// Same 1–5 rule as LineWidth1.
				if (value < 1 || value > 5)
				{
					return;
				}
				_lineWidth2 = value;
			}
		}
		public override string SelectedUnit
		{
			get
			{
				return base.SelectedUnit;
			}

			set
			{
				base.SelectedUnit = value;
				// Null is still passed to the base, but the typed unit keeps its previous value.
				if (value == null)
				{
					return;
				}

				// Case-insensitive match against the decibel unit's text. Any other text changes
				// only the base value, not the typed unit.
				if (value.ToUpper() == UnitFlyweightFactory.Instance.GetExternalDeviceAttenuationUnit(ExternalDeviceFactorUnitKeys.Dezibel).ToString().ToUpper())
				{
					this.SelectedUnitExternalDeviceAttenuationFactor = UnitFlyweightFactory.Instance.GetExternalDeviceAttenuationUnit(ExternalDeviceFactorUnitKeys.Dezibel);
				}
			}
		}

		public IUnitExternalDeviceAttenuationFactor SelectedUnitExternalDeviceAttenuationFactor
		{
			get
			{
				return _selectedUnitExternalDeviceAttenuationFactor;
			}
			private set
			{
				_selectedUnitExternalDeviceAttenuationFactor = value;
			}
		}
		/// <summary>
		/// Looked up from the flyweight factory on every access.
		/// </summary>
		private IUnitExternalDeviceAttenuationFactor DefaultUnitExternalDeviceAttenuationFactor
		{
			get
			{
				return
					UnitFlyweightFactory.Instance.GetExternalDeviceAttenuationUnit(
						ExternalDeviceFactorUnitKeys.Dezibel);
			}
		}
		/// <summary>
		/// Independent of SelectedUnit and never set by the constructor, so it stays null until
		/// assigned.
		/// </summary>
		public IUnitExternalDeviceAttenuationFactor ExternalDeviceAttenuationUnit
		{
			get
			{
				return _externalDeviceAttenuationUnit;
			}
			set
			{
				_externalDeviceAttenuationUnit = value;
			}
		}
	}
}
