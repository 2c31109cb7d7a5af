/*
 * Three GPS format choices; DMS comes first and is the default.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces
{
    [Serializable]
    public enum GPSFormat { DMS, MinDec, DegDec }
}
