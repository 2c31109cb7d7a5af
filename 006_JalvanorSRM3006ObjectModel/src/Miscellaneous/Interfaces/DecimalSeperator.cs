/*
 * Decimal separator choice; Digit comes first and is therefore the default.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces
{
    [Serializable]
    public enum DecimalSeperator { Digit, Comma }
}
