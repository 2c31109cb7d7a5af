/*
 * Validates a user-edited Y-axis minimum or maximum for graph view options. Rows 0 and 1 are
 * checked, and every other row is accepted. A value is rejected only when the settings are
 * StandardViewOptionsSettings, the selected unit is a linear (non-dB) level unit, and the value is
 * zero or negative. On rejection, a localized message naming the minimum or maximum is returned
 * through the out parameter.
 */
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;

namespace Jalvanor.SRM3006.Configuration.Views.ViewOptionsView
{
    public class StandardGraphViewValueChecker
    :	IGraphViewValueChecker
    {
        /// <summary>
        /// Returns false with a message only on rejection. Otherwise the message stays empty.
        /// </summary>
        public bool CheckYValues(int rowIndex, ViewOptionsSettings settings, double changedValue, out string message)
        {
            message = string.Empty;

            // Row 0 is the Y minimum and row 1 the Y maximum. Both use the same rule and differ
            // only in the message.
            switch (rowIndex)
            {
                case 0: //setting.MinYValue:
                    if (!CheckNotAllowedYValue(changedValue, settings))
                    {
                        message = LanguagePicker.Instance.GetValueForID("ID_InvalidYMinimumValue");
                        return false;
                    }
                    break;
                case 1: //setting.MaxYValue:
                    if (!CheckNotAllowedYValue(changedValue, settings))
                    {
                        message = LanguagePicker.Instance.GetValueForID("ID_InvalidYMaximumValue");
                        return false;
                    }
                    break;
                default:
                    return true;
            }

            return true;
        }

        /// <summary>
        /// Example: with a Volt unit and value -3, IsNonDbUnit is true and -3 is not above 0, so
        /// the value is rejected. With a unit outside the list, -3 passes.
        /// </summary>
        private bool CheckNotAllowedYValue(double changedValue, ViewOptionsSettings settings)
        {
            StandardViewOptionsSettings standardSettings = settings as StandardViewOptionsSettings;
            // Settings of any other type skip the check entirely.
            if (standardSettings == null)
            {
                return true;
            }

            // Values in dB units may be negative, so only linear units are restricted.
            if(!IsNonDbUnit(settings.SelectedUnit))
            {
                return true;
            }
            // The check is strict, so zero is rejected for linear units.
            if (changedValue > 0.0)
            {
                return true;
            }

            return false;
        }

        private bool IsNonDbUnit(string unitString)
        {
            // Cast string to IUnitTupel
            var tupel = UnitFlyweightFactory.Instance.GetLevelUnitFromString(unitString);

            // An unparseable unit string is treated as linear, which makes the positivity rule
            // apply.
            if (tupel == null)
            {
                return true;
            }

            // The comparisons use reference equality, which relies on the flyweight factory
            // returning one shared instance per unit.
            if (tupel == UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.Volt))
            {
                return true;
            }

            if (tupel == UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.Ampere))
            {
                return true;
            }

            if (tupel == UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.UnitWattPerSquareMeter))
            {
                return true;
            }

            if (tupel == UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.VoltPerMeter))
            {
                return true;
            }

            if (tupel == UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.AmperePerMeter))
            {
                return true;
            }

            return false;
        }
    }
}
