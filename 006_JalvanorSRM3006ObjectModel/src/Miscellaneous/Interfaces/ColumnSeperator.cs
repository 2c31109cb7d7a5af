/*
 * Column separator choices: semicolon, comma or tab, with Semicolon as the default.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces
{
    [Serializable]
    public enum ColumnSeperator { Semicolon, Comma, Tab }
}
