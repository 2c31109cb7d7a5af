using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable
{
    /// <summary>
    /// Static table of the selectable resolution bandwidths of a service, kept as one shared list
    /// ordered from the largest value (20 MHz) down to the smallest (100 Hz).
    /// </summary>
    [Serializable]
    public static class AvailableRbwValueList
    {
        /// <summary>
        /// Filled on the first call to GetAvailableRbwValueList and then handed out by reference.
        /// </summary>
        private static List<AvailableRbwValueEntry> _list;

        /// <summary>
        /// Builds the table once and returns the same instance afterwards.
        /// </summary>
        public static List<AvailableRbwValueEntry> GetAvailableRbwValueList()
        {
            if (_list != null)
            {
                return _list;
            }
            // Entries go in strictly descending order; GetNearestEntryFromBottom relies on it.
            _list = new List<AvailableRbwValueEntry>();
            _list.Add(new AvailableRbwValueEntry(20.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz)));
            _list.Add(new AvailableRbwValueEntry(10.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz)));
            _list.Add(new AvailableRbwValueEntry(5.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz)));
            _list.Add(new AvailableRbwValueEntry(3.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz)));
            _list.Add(new AvailableRbwValueEntry(2.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz)));
            _list.Add(new AvailableRbwValueEntry(1.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz)));

            _list.Add(new AvailableRbwValueEntry(500.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableRbwValueEntry(300.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableRbwValueEntry(200.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableRbwValueEntry(100.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableRbwValueEntry(50.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableRbwValueEntry(30.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableRbwValueEntry(20.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableRbwValueEntry(10.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableRbwValueEntry(5.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableRbwValueEntry(3.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableRbwValueEntry(2.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableRbwValueEntry(1.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));

            _list.Add(new AvailableRbwValueEntry(500.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz)));
            _list.Add(new AvailableRbwValueEntry(300.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz)));
            _list.Add(new AvailableRbwValueEntry(200.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz)));
            _list.Add(new AvailableRbwValueEntry(100.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz)));
            return _list;
        }

        /// <summary>
        /// Returns a new list of the entries that are not above maxValue, largest first.
        /// </summary>
        public static List<AvailableRbwValueEntry> GetAvailableRbwValueList(double maxValue, ICombinedSIUnit maxValueUnit)
        {
            ICombinedSIUnit hertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            double maxHertz = Math.Round(SrmUnitConverter.Convert(maxValue, maxValueUnit, hertz), 0);
            var valueList = new List<AvailableRbwValueEntry>();
            foreach (var entry in GetAvailableRbwValueList())
            {
                if (Math.Round(SrmUnitConverter.Convert(entry.RbwValue, entry.RbwUnit, hertz), 0) <= maxHertz)
                {
                    valueList.Add(entry);
                }
            }
            return valueList;
        }

        /// <summary>
        /// Finds the entry whose value equals rbwValue after converting it into that entry's unit.
        /// Returns null when nothing matches.
        /// </summary>
        public static AvailableRbwValueEntry GetEntry(double rbwValue, ICombinedSIUnit rbwUnit)
        {
            foreach (var entry in GetAvailableRbwValueList())
            {
                double val = rbwValue;
                if (entry.RbwUnit != rbwUnit)
                {
                    val = SrmUnitConverter.Convert(rbwValue, rbwUnit, entry.RbwUnit);
                }
                if (Math.Round(val, 6) == entry.RbwValue)
                {
                    return entry;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the largest entry not above hertzValue, both rounded to whole hertz. Below the
        /// smallest entry, the smallest entry is returned.
        /// </summary>
        public static AvailableRbwValueEntry GetNearestEntryFromBottom(double hertzValue)
        {
            ICombinedSIUnit hertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            hertzValue = Math.Round(hertzValue, 0);
            var entryList = GetAvailableRbwValueList();

            foreach (var entry in entryList)
            {
                double val = Math.Round(SrmUnitConverter.Convert(entry.RbwValue, entry.RbwUnit, hertz), 0);
                if (hertzValue >= val)
                {
                    return entry;
                }
            }
            return entryList[entryList.Count - 1];
        }
    }
}
