/*
 * Base class for the unit-aware DataGridView text cells: it splits cell text into number and unit
 * at the first ASCII letter other than e or E. EditType stays abstract so each subclass names its
 * own editing control. Subclasses call the protected ExtractValueAndUnit overloads and parse the
 * parts themselves.
 */
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Jalvanor.SRM3006.Windows.Forms.Controls
{
    public abstract class UnitTextBoxCell : DataGridViewTextBoxCell
    {
        protected bool ExtractValueAndUnit(string formattedValue, out string valueString, out string unitString)
        {
            return Extract(formattedValue, out valueString, out unitString);
        }

        protected bool ExtractValueAndUnit(out string valueString, out string unitString)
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
                var notANumberRegexMatcher = new Regex("[a-df-zA-DF-Z]");

                valueString = string.Empty;
                unitString = string.Empty;

                // '12.5 dB' matches 'd' at index 4, giving '12.5 ' and 'dB'; '12.5' has no match,
                // so all of it becomes unit text and the number part is empty.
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
                    unitString = formattedValue;
                }
                // false comes only from an exception, such as a null string reaching the regex.
                return true;
            }
            catch
            {
            }
            return false;
        }

        public abstract override System.Type EditType
        {
            get;
        }
    }
}
