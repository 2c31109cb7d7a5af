namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable
{
    using System;
    using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

    /// <summary>
    /// Entry for available RBW values.
    /// </summary>
    [Serializable]
    public class AvailableRbwValueEntry
    {
        /// <summary>
        /// RBW value.
        /// </summary>
        private readonly double _rbwValue;

        /// <summary>
        /// RBW unit.
        /// </summary>
        private readonly ICombinedSIUnit _rbwUnit;

        /// <summary>
        /// Gets the RBW value.
        /// </summary>
        public double RbwValue
        {
            get
            {
                return this._rbwValue;
            }
        }

        /// <summary>
        /// Gets the RBW unit.
        /// </summary>
        public ICombinedSIUnit RbwUnit
        {
            get
            {
                return this._rbwUnit;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AvailableRbwValueEntry"/> class.
        /// </summary>
        /// <param name="value">RBW value entry to be created.</param>
        /// <param name="unit">Unit of the value for this new entry.</param>
        public AvailableRbwValueEntry(double value, ICombinedSIUnit unit)
        {
            this._rbwUnit = unit;
            this._rbwValue = value;
        }

        /// <summary>
        /// The to string method to get a formated AvailableRbwValueEntry.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/> with the RBW value and unit.
        /// </returns>
        public override string ToString()
        {
            // The output is "value unit" with one space, the same form GetValueAndUnitFromString
            // reads back, as long as the current culture formats the number the same way.
            return this.RbwValue.ToString()
                   + " "
                   + this.RbwUnit.ToString();
        }

        /// <summary>
        /// Parses a text of the form "value unit" or the automatic RBW text.
        /// </summary>
        /// <param name="text">The text to parse.</param>
        /// <param name="rbwValue">The parsed RBW value.</param>
        /// <param name="rbwUnit">The parsed RBW unit.</param>
        /// <param name="isAuto"><c>true</c> when the text selects the automatic RBW.</param>
        /// <returns><c>true</c> when the text could be parsed.</returns>
        public static bool GetValueAndUnitFromString(
            string text,
            out double rbwValue,
            out ICombinedSIUnit rbwUnit,
            out bool isAuto)
        {
            // The out values are set before any early return, so a caller gets 0 Hz and not auto
            // even when parsing fails.
            rbwValue = 0;
            rbwUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            isAuto = false;

            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            // The text is split at the first space only, so a unit text that contains spaces stays
            // whole in the second part.
            var splitVal = text.Split(new[] { ' ' }, 2);
            if (splitVal.Length != 2)
            {
                // Text without a space is only accepted when it equals the localized auto text
                // exactly, so the result depends on the current language.
                if (text !=  Jalvanor.SRM3006.ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_AutoRBW"))
                {
                    return false;
                }

                isAuto = true;
                return true;
            }

            // TryParse uses the current culture, so the decimal separator must match it.
            if (!double.TryParse(splitVal[0], out rbwValue))
            {
                return false;
            }

            // An unknown unit text returns null from the factory, and the parse then fails.
            rbwUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnitFromString(splitVal[1]);
            if (rbwUnit == null)
            {
                return false;
            }

            return true;
        }
    }
}
