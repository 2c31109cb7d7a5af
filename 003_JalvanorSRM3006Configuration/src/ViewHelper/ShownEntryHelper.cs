/*
 * Converts frequency, antenna-factor and level values into the units a view should show, and
 * checks grid-cell text of the form "number unit". ShownFreqValue and ShownFreqUnit choose the Hz,
 * kHz, MHz or GHz scale with the same thresholds, and ShownFreqValueWithUnit joins their results.
 * TryShownCellContent splits a cell into two parts, and TryShownFrequencyEntry then parses those
 * parts. A single instance is created on first access to Instance.
 */
using System;
using System.Text;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.Configuration.ViewHelper
{
	public class ShownEntryHelper
	{
		private static ShownEntryHelper _instance;

		public static ShownEntryHelper Instance
		{
			get { return _instance ?? (_instance = new ShownEntryHelper()); }
		}

		public double ShownFreqValue(double value, ICombinedSIUnit unit)
		{
			if (unit == null)
			{
				return value;
			}
			// The value is first expressed in hertz only to choose the scale. The result is then
			// converted from the original unit, so an input of 2,500,000 Hz crosses the 10^6
			// threshold and returns 2.5 in MHz.
			double valueHerzUnit = unit != UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz)
									   ? SrmUnitConverter.Convert(value, unit, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz))
									   : value;
			if (valueHerzUnit >= Math.Pow(10, 9))
			{
				valueHerzUnit = SrmUnitConverter.Convert(value, unit, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.GigaHertz));
			}
			else if (valueHerzUnit >= Math.Pow(10, 6))
			{
				valueHerzUnit = SrmUnitConverter.Convert(value, unit, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz));
			}
			else if (valueHerzUnit >= Math.Pow(10, 3))
			{
				valueHerzUnit = SrmUnitConverter.Convert(value, unit, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz));
			}
			// Values below 1000 Hz, including zero and negatives, are returned in hertz.
			return valueHerzUnit;
		}

		public ICombinedSIUnit ShownFreqUnit(double value, ICombinedSIUnit unit)
		{
			if (unit == null)
			{
				return unit;
			}
			var valueHerzUnit = unit != UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz)
									   ? SrmUnitConverter.Convert(value, unit, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz))
									   : value;

			ICombinedSIUnit shownUnit;
			// These thresholds must stay the same as in ShownFreqValue, or the shown number and
			// unit will not match.
			if (valueHerzUnit >= Math.Pow(10, 9))
			{
				shownUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.GigaHertz);
			}
			else if (valueHerzUnit >= Math.Pow(10, 6))
			{
				shownUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
			}
			else if (valueHerzUnit >= Math.Pow(10, 3))
			{
				shownUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz);
			}
			else
			{
				shownUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
			}
			return shownUnit;
		}

		public string ShownFreqValueWithUnit(double value, ICombinedSIUnit unit)
		{
			// The result is the number, a space, then the unit's string form. A null unit yields
			// the raw value with an empty unit part.
			return ShownFreqValue(value, unit) + " " + ShownFreqUnit(value, unit);
		}

		/// <summary>
		/// Rechnet den AntennenfaktorWert in die besser passende Einheit um.
		/// </summary>
		public float ShownAntennaFactorValue(double freqValue, ICombinedSIUnit freqUnit, float antValue, IUnitAntennaFactor antUnit, IUnitAntennaFactor shownAntUnit)
		{
			if (freqUnit == null || antUnit == null)
			{
				return 0;
			}
			if (shownAntUnit == null)
			{
				return antValue;
			}
			// The frequency is converted to MHz before it is passed to the antenna-factor
			// conversion.
			var mhzUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
			double freqMhzValue = freqValue;
			if (freqUnit != mhzUnit)
			{
				freqMhzValue = SrmUnitConverter.Convert(freqValue, freqUnit, mhzUnit);
			}
			// When the stored unit and the shown unit are the same, the value is returned
			// unconverted.
			if (antUnit != shownAntUnit)
			{
				return (float)SrmUnitConverter.Convert(antValue, freqMhzValue, antUnit, shownAntUnit);
			}
			return antValue;
		}

		public double ShownStandardLimitValueAtStart(double value, ILevelUnit unit, ILevelUnit shownUnit)
		{
			// A missing source unit yields 0, while a missing target unit leaves the value
			// unchanged.
			if (unit == null)
			{
				return 0;
			}
			if (shownUnit == null)
			{
				return value;
			}
			return SrmUnitConverter.Convert(value, unit, shownUnit);
		}

		public bool TryShownCellContent(out string[] cellContent, object dataGridViewValue)
		{
			char[] charSeparators = new[] { ' ' };
			if (dataGridViewValue != null)
			{
				string input = dataGridViewValue.ToString();
				// The split is capped at two parts and empty entries are dropped. So "12.5 MHz"
				// gives two parts and returns true, "100" gives one part and returns false, and "1
				// 2 3" gives "1" and "2 3".
				cellContent = input.Split(charSeparators, 2, StringSplitOptions.RemoveEmptyEntries);
				if (cellContent != null && cellContent.Length > 1 && cellContent.Length < 3)
				{
					return true;
				}
			}
			cellContent = null;
			return false;
		}

		public bool TryShownFrequencyEntry(string[] content, out double value, out ICombinedSIUnit unit)
		{
			// The content must have at least two elements, such as the output of
			// TryShownCellContent. The number is parsed with the current culture.
			if (!double.TryParse(content[0], out value))
			{
				value = 0;
				unit = null;
				return false;
			}
			unit = UnitFlyweightFactory.Instance.GetCombinedSIUnitFromString(content[1]);
			// An unknown unit string returns false, but the parsed number stays in value.
			if (unit == null)
			{
				return false;
			}
			return true;
		}
	}
}
