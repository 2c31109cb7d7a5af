using System;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units
{
    /// <summary>
    /// The time units in the order listed: Hour, Minute, Second.
    /// </summary>
    [Serializable]
    public enum CombinedTimeSIUnitKeys { Hour, Minute, Second }
}
