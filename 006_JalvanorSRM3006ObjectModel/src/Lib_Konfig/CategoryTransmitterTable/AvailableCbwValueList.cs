/*
 * Holds a fixed table of selectable CBW values, each a number paired with a unit, and answers
 * lookups on it. GetAvailableCbwValueList() builds the table on first use and hands back the same
 * cached list afterwards; the other three methods all walk that list. The table falls strictly
 * from 32 MHz down to 100 Hz and ends with a 0 Hz entry. The nearest-below search relies on that
 * order, while the filter and the exact match return results in it. Comparisons across units go
 * through SrmUnitConverter.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable
{

    [Serializable]
    public static class AvailableCbwValueList
    {
        /// <summary>
        /// Null until the first call to GetAvailableCbwValueList builds it; after that, every
        /// caller shares it.
        /// </summary>
        private static List<AvailableCbwValueEntry> _list;


        public static List<AvailableCbwValueEntry> GetAvailableCbwValueList()
        {
            // Later calls return the cached instance itself, so any change a caller makes to the
            // returned list is seen by all later lookups.
            if(_list != null)
            {
                return _list;
            }
            // 57 entries are added from largest to smallest: 16 in megahertz, 30 in kilohertz and
            // 11 in hertz.
            _list = new List<AvailableCbwValueEntry>();
            _list.Add(new AvailableCbwValueEntry(32.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz)));
            _list.Add(new AvailableCbwValueEntry(26.666667, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz)));
            _list.Add(new AvailableCbwValueEntry(20.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz)));
            _list.Add(new AvailableCbwValueEntry(16.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz)));
            _list.Add(new AvailableCbwValueEntry(13.333333, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz)));
            _list.Add(new AvailableCbwValueEntry(10.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz)));
            _list.Add(new AvailableCbwValueEntry(8.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz)));
            _list.Add(new AvailableCbwValueEntry(6.4, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz)));
            _list.Add(new AvailableCbwValueEntry(5.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz)));
            _list.Add(new AvailableCbwValueEntry(4.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz)));
            _list.Add(new AvailableCbwValueEntry(3.2, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz)));
            _list.Add(new AvailableCbwValueEntry(2.5, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz)));
            _list.Add(new AvailableCbwValueEntry(2.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz)));
            _list.Add(new AvailableCbwValueEntry(1.6, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz)));
            _list.Add(new AvailableCbwValueEntry(1.25, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz)));
            _list.Add(new AvailableCbwValueEntry(1.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz)));


            _list.Add(new AvailableCbwValueEntry(800.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(640.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(500.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(400.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(320.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(250.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(200.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(160.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(125.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(100.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(80.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(64.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(50.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(40.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(32.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(25.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(20.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(16.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(12.5, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(10.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(8.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(6.4, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(5.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(4.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(3.2, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(2.5, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(2.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(1.6, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(1.25, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));
            _list.Add(new AvailableCbwValueEntry(1.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)));


            _list.Add(new AvailableCbwValueEntry(800.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz)));
            _list.Add(new AvailableCbwValueEntry(640.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz)));
            _list.Add(new AvailableCbwValueEntry(500.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz)));
            _list.Add(new AvailableCbwValueEntry(400.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz)));
            _list.Add(new AvailableCbwValueEntry(320.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz)));
            _list.Add(new AvailableCbwValueEntry(250.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz)));
            _list.Add(new AvailableCbwValueEntry(200.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz)));
            _list.Add(new AvailableCbwValueEntry(160.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz)));
            _list.Add(new AvailableCbwValueEntry(125.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz)));
            _list.Add(new AvailableCbwValueEntry(100.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz)));
            // The 0 Hz entry is the smallest value and the last element, which
            // GetNearestEntryFromBottom falls back to.
            _list.Add(new AvailableCbwValueEntry(0.0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz)));
            return _list;
        }


        /// <summary>
        /// Returns a new list holding the entries of the shared table that are not above maxValue,
        /// in the same order. Both sides are compared in hertz; the entries keep their own units.
        /// </summary>
        public static List<AvailableCbwValueEntry> GetAvailableCbwValueList(double maxValue,ICombinedSIUnit maxValueUnit)
        {
            var ret = GetAvailableCbwValueList();
            var valueList = new List<AvailableCbwValueEntry>();
            ICombinedSIUnit newUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);

            // The limit is converted once, and each entry is converted to hertz in the loop.
            // Example: a limit of 1 MHz gives 1,000,000 Hz, so 1.0 MHz and every smaller entry
            // pass, while 1.25 MHz and above are dropped.
            double maxHertz = SrmUnitConverter.Convert(maxValue, maxValueUnit, newUnit);
            foreach(var entry in ret)
            {
                // The test is inclusive, so an entry equal to the limit is kept.
                if (SrmUnitConverter.Convert(entry.CbwValue, entry.CbwUnit, newUnit) <= maxHertz)
                    valueList.Add(entry);
            }
            return valueList;
        }

    


        /// <summary>
        /// Returns the first table entry whose value equals cbwValue after conversion into that
        /// entry's unit, or null when no entry matches. The comparison is exact double equality, so
        /// a conversion result that differs in its last digits finds nothing.
        /// </summary>
        public static AvailableCbwValueEntry GetEntry(double cbwValue,ICombinedSIUnit cbwUnit)
        {
            var entryList = GetAvailableCbwValueList();

            foreach(var entry in entryList)
            {
                double val = cbwValue;
                // ICombinedSIUnit is an interface, so != compares references. The conversion is
                // skipped only when the caller passes the very unit instance that the entry holds.
                if(entry.CbwUnit != cbwUnit)
                {
                    val = SrmUnitConverter.Convert(cbwValue, cbwUnit, entry.CbwUnit);
                }
                // Example: 1000 with a kilohertz unit is converted to megahertz for the megahertz
                // rows. If that gives exactly 1.0, the 1.0 MHz entry is returned, because those
                // rows come first in the table.
                if(val == entry.CbwValue)
                {
                    return entry;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the largest table entry that is not above hertzValue, with both sides rounded to
        /// whole hertz first.
        /// </summary>
        public static AvailableCbwValueEntry GetNearestEntryFromBottom(double hertzValue)
        {
            var smallestUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            // Math.Round with no mode argument rounds halves to the even neighbour, e.g. 2.5
            // becomes 2.
            hertzValue = Math.Round(hertzValue,0);
            var entryList = GetAvailableCbwValueList();

            foreach (var entry in entryList)
            {
                var val = SrmUnitConverter.Convert(entry.CbwValue, entry.CbwUnit, smallestUnit);
                // Rounding the entries matters for values such as 26.666667 MHz, which becomes
                // 26,666,667 Hz.
                val = Math.Round(val,0);
                // The table falls from large to small, so the first entry at or below the input is
                // the closest one from below. Example: 700,000.4 Hz rounds to 700,000; 800 kHz is
                // skipped and 640 kHz is returned.
                if(hertzValue >= val)
                {
                    return entry;
                }
            }
            // Reached only when no entry matched. Since the last entry is 0 Hz, that happens for
            // an input that rounds below zero or for NaN, and the 0 Hz entry is returned in that
            // case too.
            return entryList[entryList.Count - 1];
        }
    }
}
