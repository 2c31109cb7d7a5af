/*
 * Splits a combo box cell's text into a number part and a unit part at the first ASCII letter
 * other than e or E. The public overloads take either a given string or the cell's FormattedValue,
 * and both end in Extract, which returns false only if splitting throws.
 */
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewCellImplementations
{
    public abstract class UnitComboBoxCell : DataGridViewComboBoxCell
    {
        public bool ExtractValueAndUnit(string formattedValue, out string valueString, out string unitString)
        {
            return Extract(formattedValue, out valueString, out unitString);
        }

        public bool ExtractValueAndUnit(out string valueString, out string unitString)
        {
            return Extract(FormattedValue.ToString(), out valueString, out unitString);
        }

        private bool Extract(string cellString, out string valueString, out string unitString)
        {
            valueString = string.Empty;
            unitString = string.Empty;
            try
            {
                var formattedValue = cellString;
                // e and E are left out so exponent notation stays in the number: '1e3 dB' splits
                // at 'd' into '1e3 ' and 'dB'.
                var notANumberRegexMatcher = new Regex("[a-df-zA-DF-Z]");

                valueString = string.Empty;
                unitString = string.Empty;

                if (notANumberRegexMatcher.IsMatch(formattedValue, 0))
                {
                    var firstMatch = notANumberRegexMatcher.Match(formattedValue, 0);
                    if (firstMatch.Index >= 0)
                    {
                        valueString = formattedValue.Substring(0, firstMatch.Index);
                        unitString = formattedValue.Substring(firstMatch.Index, formattedValue.Length - firstMatch.Index);
                    }
                }
                else
                {
                    // With no letter present, the whole text counts as the unit and the number
                    // part stays empty.
                    unitString = formattedValue;
                }
                return true;
            }
            catch
            {
            }
            return false;
        }
    }
}
