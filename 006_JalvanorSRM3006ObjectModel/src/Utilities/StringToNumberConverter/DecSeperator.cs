/*
 * Decimal separator for string-to-number conversion: comma or dot.
 */
namespace Jalvanor.SRM3006.ObjectModel.Utilities.StringToNumberConverter
{
    public enum DecSeperator { Comma, Dot }
}
