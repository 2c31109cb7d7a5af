/*
 * Decides, from a KeyPress and the text box's current text and selection, whether a typed
 * character is kept; setting Handled to true drops it. The text holds a number followed by a space
 * and a unit, and the position helpers treat the first space as the boundary between number and
 * unit. When the text contains one of the four frequency unit strings, the unit is stripped and
 * the text as it would read after the key press is matched against digit, decimal-separator and
 * exponent patterns. Otherwise characters are filtered one at a time by kind and cursor position.
 * The decimal separator follows the current thread culture.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;

namespace Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewTextBoxEditingControl
{
    public class ValidatingKeyPressHelper
    {
        /// <summary>
        /// Char.IsNumber accepts any Unicode numeric character, not only '0' to '9'.
        /// </summary>
        public static bool IsNumericInput(KeyPressEventArgs e)
        {
            if (Char.IsNumber(e.KeyChar))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True when there is no space or the selection ends at or before the first space. For
        /// example, with the space at index 4, a cursor at 4 is allowed and a cursor at 5 is not.
        /// </summary>
        public static bool CheckForValidNumericInputPosition(string text, int selectionStart, int selectionLength)
        {
            int cursorpos = selectionStart;
            //Get whitespace between Number and Unit
            int whitespacePos = GetWhiteSpacePos(text);
            if (whitespacePos == -1)
            {
                return true;
            }

            if (cursorpos + selectionLength <= whitespacePos)
            {
                return true;
            }

            return false;
        }

        public static int GetWhiteSpacePos(string text)
        {
            int whitespacePos = text.IndexOf(' ');
            return whitespacePos;
        }

        /// <summary>
        /// Unlike the numeric check, a missing space gives false here. A selection ending exactly
        /// at the space counts as both a number and a unit position.
        /// </summary>
        public static bool CheckIsUnitPosition(string text, int selectionStart, int selectionLength)
        {
            int cursorpos = selectionStart;

            //Get whitespace between Number and Unit
            int whitespacePos = GetWhiteSpacePos(text);
            //defensiv ansatz - kein weisspace -> nichts einfügen!
            if (whitespacePos == -1)
            {
                return false;
            }
            //wenn abschnitt vor dem weißraum ist, nichts einfügen
            if (cursorpos + selectionLength < whitespacePos)
            {
                return false;
            }
            //in jedem anderen falle einfügen
            {
                return true;
            }
        }

        public static char GetDecimalSeparator()
        {
            string seperator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // Only the first character of the culture's separator string is used.
            return seperator[0];
        }

        private static bool CheckIfDecimalIsAllowed(string text, int selectionStart, int selectionLength)
        {
            if (!CheckForValidNumericInputPosition(text, selectionStart, selectionLength))
            {
                return false;
            }

            string decimalSeparator = new string(GetDecimalSeparator(), 1);
            // The whole text is checked, unit included, so any separator already present blocks
            // another.
            if (text.Contains(decimalSeparator))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tries the unit strings in the order MHz, GHz, kHz, Hz and stops at the first one
        /// contained in the text. Every occurrence of that unit is removed and the rest trimmed, so
        /// a number, a space and the unit leave only the number. If no unit is found, the method
        /// returns false with an empty output.
        /// </summary>
        private static bool IsFrequence(string text, out string textWithoutUnit)
        {
            textWithoutUnit = String.Empty;
            var singleton = UnitFlyweightFactory.Instance;

            var mhzUnit = singleton.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
            var ghzUnit = singleton.GetCombinedSIUnit(CombinedSIUnitKeys.GigaHertz);
            var khzUnit = singleton.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz);
            var hzUnit = singleton.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);

            if (text.Contains(mhzUnit.ToString()))
            {
                textWithoutUnit = text.Replace(mhzUnit.ToString(), String.Empty);
                textWithoutUnit = textWithoutUnit.Trim();
                return true;
            }
            else if (text.Contains(ghzUnit.ToString()))
            {
                textWithoutUnit = text.Replace(ghzUnit.ToString(), String.Empty);
                textWithoutUnit = textWithoutUnit.Trim();
                return true;
            }
            else if (text.Contains(khzUnit.ToString()))
            {
                textWithoutUnit = text.Replace(khzUnit.ToString(), String.Empty);
                textWithoutUnit = textWithoutUnit.Trim();
                return true;
            }
            else if (text.Contains(hzUnit.ToString()))
            {
                textWithoutUnit = text.Replace(hzUnit.ToString(), String.Empty);
                textWithoutUnit = textWithoutUnit.Trim();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the text as it would read after the key press, so the caller can validate the
        /// whole result rather than the single character.
        /// </summary>
        private static string GetNewText(KeyPressEventArgs e, string text, int selectionStart, int selectionLength)
        {
            //delete von selektiertem oder einzelnen Buchstaben
            if (e.KeyChar == 8)
            {
                //Backspace (kein char) bei start 0: gehe nicht auf ""  in eintrageliste -> stack trace
                if (selectionStart == 0)
                {
                    // With the cursor at the start there is nothing to delete.
                    return text;
                }
                else
                {
                    // Only the character left of the cursor is removed, and the selection length
                    // is ignored. A cursor past the end makes Remove throw, which the frequency
                    // handler's catch turns into a rejected key.
                    return text.Remove(selectionStart - 1, 1);
                }
            }

            if ((selectionStart == 0) && (selectionLength >= text.Length))
            {
                // When the whole text is selected, the key replaces all of it.
                return e.KeyChar.ToString();
            }

            //Problem: select buchstabe mit e (selectionLength wird invalideirt)
            if ((selectionLength > (text.Length)) || selectionStart > text.Length)
            {
                // The caller treats a null result as a rejected key.
                return null;
            }

            //Text um selektion verringern 
            // alter text "1.0" -> selektierung (0,3) -> neuer text: ""
            string newText = text.Remove(selectionStart, selectionLength);

            //split string on cursorposition
            string leftSubString = newText.Substring(0, (selectionStart));
            // Example: "1.0" with selection (1,1) and key '5' becomes "10", splits into "1" and
            // "0", and joins as "150".
            string rightsubString = newText.Substring(selectionStart, ((newText.Length) - (selectionStart))); // Start: pos  länge bis ende

            //inject char on KeyPress position between string
            string casedText = leftSubString + e.KeyChar.ToString() + rightsubString; // join all string

            return casedText;
        }

        private static bool IsFloatValue(string text)
        {
            // Matches digits, one separator and optional digits: "12." and "12.5" match, ".5" does
            // not. The backslash keeps the separator literal.
            string floatRegex = "^(\\d+\\" + GetDecimalSeparator() + "\\d*)$";
            return IsRegexMatch(floatRegex, text);
        }

        private static bool IsDecimalValue(string text)
        {
            // This pattern also matches the empty string, so deleting every digit is allowed.
            string decimalRegex = @"^\d*$";
            return IsRegexMatch(decimalRegex, text);
        }

        private static bool IsEValue(string text)
        {
            // Matches digits, an optional separator and digits, then E or e, an optional sign and
            // at most two exponent digits. "1.5e-12" matches and "1e123" does not. "1e" and "1e-"
            // match too, so a partly typed exponent is accepted.
            string e = @"^(\d+\" + GetDecimalSeparator() + "?\\d*[Ee][+-]?[0-9]{0," + 2 + "})$";
            return IsRegexMatch(e, text);
        }

        private static bool IsRegexMatch(string regexString, string text)
        {
            // A new Regex is built from the pattern text on every call.
            Regex regularExpression = new Regex(regexString);
            Match match = regularExpression.Match(text);
            //wenn match erfolgreich + match vollständig: false: "1ff"
            if (match.Success && match.Length == text.Length)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Expects number text with its unit already stripped. The key is kept only if the
        /// resulting text matches one of the three patterns. Anything else, a null from GetNewText,
        /// or any exception sets Handled so the key is dropped.
        /// </summary>
        public static void OnKeyPressOnlyPositiveNumericValuesFrequence(KeyPressEventArgs eventArgs, string text, int selectionStart, int selectionLength)
        {
            try
            {
                string myText = GetNewText(eventArgs, text, selectionStart, selectionLength);
                if (myText == null)
                {
                    eventArgs.Handled = true;
                    return;
                }

                if (IsFloatValue(myText) || IsEValue(myText) || IsDecimalValue(myText))
                {
                    return;
                }
                eventArgs.Handled = true;
            }
            catch (Exception)
            {
                eventArgs.Handled = true;
            }
        }

        /// <summary>
        /// Entry point for positive values. Frequency text goes through the pattern check, and
        /// other text is filtered by character kind and cursor position. Control characters with
        /// codes 30 or lower, such as backspace, pass unchanged.
        /// </summary>
        public static void OnKeyPressOnlyPositiveNumericValues(KeyPressEventArgs e, string text, int selectionStart, int selectionLength)
        {
            string inputWithoutUnit = String.Empty;
            bool isFrequence = IsFrequence(text, out inputWithoutUnit);
            if (isFrequence)
            {
                // A backspace beyond the stripped number edits the unit and is let through
                // unchecked. For example, if the stripped number is "12", any cursor position
                // above 2 passes.
                if (e.KeyChar == 8 && selectionStart > inputWithoutUnit.Length)
                {
                    return;
                }
                // selectionStart still counts from the start of the full text. A key typed inside
                // the unit therefore lands past the end of the stripped text, and GetNewText
                // returns null, which rejects the key.
                OnKeyPressOnlyPositiveNumericValuesFrequence(e, inputWithoutUnit, selectionStart, selectionLength);
                return;
            }

            if (IsNumericInput(e))
            {
                // Digits are allowed only inside the number part.
                var inputIsAllowed = CheckForValidNumericInputPosition(text, selectionStart, selectionLength);
                if (!inputIsAllowed)
                {
                    e.Handled = true;
                }

                return;
            }

            //if decimal seperator pressed "." or "," then check if only 1 decimal separator is present
            if (GetDecimalSeparator() == e.KeyChar)
            {
                // A separator needs both a number-part position and no separator already in the
                // text.
                var decimalIsAllowed = CheckIfDecimalIsAllowed(text, selectionStart, selectionLength);
                if (!decimalIsAllowed)
                {
                    e.Handled = true;
                }

                return;
            }

            // 9: 57  
            //if pressed key is not allowed: do not show it in text textbox
            if (e.KeyChar > '9')
            {
                // Codes above '9' include all letters.
                e.Handled = true;
                return;
            }

            // Rejects codes 31 to 47, which cover space, '+', '-', '.' and ','. The separator was
            // handled above, so only the non-separator one of '.' or ',' reaches this check.
            if (e.KeyChar > 30 && e.KeyChar < '0')
            {
                e.Handled = true;
            }
        }

        public static void OnKeyPressOnlyNumericValues(KeyPressEventArgs e, string text, int selectionStart, int selectionLength)
        {
            // The positive rules run first and reject '-'; the check below can reverse that.
            OnKeyPressOnlyPositiveNumericValues(e, text, selectionStart, selectionLength);

            //number and unit are saved in one string:
            //case: "-" (at begining) und noch kein "-" drin, erlauben
            if (((e.KeyChar == '-') && (selectionStart == 0) && text.IndexOf('-') == -1)
                || ((e.KeyChar == '-') && (selectionStart == 0) && selectionLength > 0))
            {
                // A leading minus is accepted when the text has none yet, or when a selection
                // starting at 0 will be replaced, as when typing '-' with the whole text selected.
                e.Handled = false;
                return;
            }
        }

        /// <summary>
        /// Integer variant with no position checks. Digits pass, while the separator, codes 31 to
        /// 47 and codes above '9' are rejected; lower control codes pass.
        /// </summary>
        public static void OnKeyPressOnlyIntegerValues(KeyPressEventArgs e)
        {
            if (IsNumericInput(e))
            {
                return;
            }

            if (GetDecimalSeparator() == e.KeyChar)
            {
                e.Handled = true;
                return;
            }

            // number pad 0-9
            // 9: 57  
            if (e.KeyChar > '9')
            {
                e.Handled = true;
                return;
            }

            if (e.KeyChar > 30 && e.KeyChar < '0')
            {
                e.Handled = true;
            }
        }

        ///Keys.Enter und Keys.Return macht komisches
        ///Bug "Endlosschleife"
        public static bool TryCheckIfPressedEnter(char pressedKey)
        {
            // Only a carriage return counts; '\n' returns false.
            if (pressedKey != '\r') return false;
            return true;
        }
    }
}
