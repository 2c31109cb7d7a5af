/*
 * Keeps an antenna's calibration points and refuses a point that Equals an existing one, reporting
 * it as an existing frequency. Points are added through TryAdd or AddNew. Points are edited
 * through the Try and Change method pairs, which first run PreTestForTryChange and then delegate
 * to the entry's internal interface, copying its error into LastError. Min and max queries sort
 * the list from GetCopiedItemCollection. Equals compares two collections point by point in
 * frequency order.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna
{
    /// <summary>
    /// The inherited MaxNumberOfEntries is set to 200, and at least 2 entries are needed for
    /// transfer.
    /// </summary>
    [Serializable]
    public class AntennaCalibrationPointEntryCollection :
        ItemBaseWithRemoveCollection<IAntennaCalibrationPointEntry>,
        IAntennaCalibrationPointCollection, ICheckCollectionForMinTableEntries
    {
        #region Fields

        /// <summary>
        /// Fewest entries CheckMinTableEntriesForTransfer accepts; a collection holding a single
        /// point fails the check.
        /// </summary>
        private const int _minimumNumberOfEntries = 2;
        /// <summary>
        /// Assigned to the inherited MaxNumberOfEntries by the constructor.
        /// </summary>
        private const int _maximumNumberOfEntries = 200;
        /// <summary>
        /// Gap AddNew places above the highest point, measured in that point's own unit: 10 added
        /// to 3 GHz gives 13 GHz, not 3.01 GHz.
        /// </summary>
        private const double _StepFrequency = 10.0d;

        #endregion

        #region C'tor / D'tor

        public AntennaCalibrationPointEntryCollection()
        {
            MaxNumberOfEntries = _maximumNumberOfEntries;
        }

        #endregion

        #region IItemBaseWithRemoveCollection<IAntennaCalibrationPointEntry> Members

        /// <summary>
        /// Rejects a duplicate before the base add and sets the localized ID_FrequencyAlreadyExists
        /// text as LastError; otherwise base.TryAdd decides.
        /// </summary>
        public override bool TryAdd(IAntennaCalibrationPointEntry item)
        {
            var itemAlreadyExistInList = CheckIfItemYetExistInList(item);

            if (itemAlreadyExistInList)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_FrequencyAlreadyExists");
                return false;
            }

            return base.TryAdd(item);
        }

        /// <summary>
        /// creates a new calibration point with slightly larger frequency as the former with maxfrequency and fills this as new element to the calibration point collection
        /// </summary>
        /// <returns>the calibration point, which was added to the collection</returns>
        public IAntennaCalibrationPointEntry AddNew()
        {
            // Used only when the collection is empty, so the first point lands at 10 MHz.
            double calibrationValue = 10.0d;
            ICombinedSIUnit frequencyUnit;

            // Takes the point with the highest frequency from a frequency sort. With points at 100
            // MHz and 250 MHz the new point gets 260 MHz, keeping the MHz unit.
            var lastAddedAntennaEntry = GetEntryWithMaxFrequency();
            if (lastAddedAntennaEntry == null)
            {
                frequencyUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
            }
            else
            {
                calibrationValue = lastAddedAntennaEntry.Frequency + _StepFrequency;
                frequencyUnit = lastAddedAntennaEntry.FrequencyUnit;
            }

            // Last Added Calibration Point is always in dBi, because we do not know the right value for T1, T2 and T3 independent from the top level element
            IAntennaCalibrationPointEntry newCalibrationPoint = new AntennaCalibrationPointEntry(
                calibrationValue, frequencyUnit, 0.0f, 
                UnitFlyweightFactory.Instance.GetAntennaFactorUnit(AntennaFactorUnitKeys.DezibelIsotropic));
            
            // Hands the built point to the AddNew overload and returns that overload's result.
            return AddNew(newCalibrationPoint);
        }

        /// <summary>
        /// An entry counts as a match only when its hash code differs from the candidate's and the
        /// candidate's Equals accepts it. A null candidate never matches.
        /// </summary>
        private bool CheckIfItemYetExistInList(IFrequencyPointEntry item)
        {
            if (null == item)
            {
                return false;
            }

            foreach (var entry in List)
            {
                if (entry.GetHashCode() != item.GetHashCode() && item.Equals(entry))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region IAntennaCalibrationPointCollection Members

        #region ICloneable

        /// <summary>
        /// Clones each entry and adds the copies to a fresh collection, which starts with the 200
        /// cap. Add is used rather than TryAdd, so the duplicate check does not run. Parent is
        /// assigned as it is.
        /// </summary>
        public object Clone()
        {
            var clone = new AntennaCalibrationPointEntryCollection();

            foreach (var entry in this)
            {
                var clonedEntry = (IAntennaCalibrationPointEntry) entry.Clone();
                clone.Add(clonedEntry);
            }

            clone.Parent = Parent;
            return clone;
        }

        #endregion

        #region IEquatable<IAntennaCalibrationPointCollection>

        /// <summary>
        /// Insertion order does not matter, because both sides are sorted by frequency and compared
        /// pairwise. {100 MHz, 200 MHz} equals {200 MHz, 100 MHz} when the matching entries are
        /// Equal. The count check first keeps the index into otherFreqSorted in range.
        /// </summary>
        public bool Equals(IAntennaCalibrationPointCollection other)
        {
            if (null == other)
            {
                return false;
            }

            if (other.Count != Count)
            {
                return false;
            }

            var iterator =  GetFrequencySortedCalPoints();
            var otherFreqSorted = other.GetFrequencySortedCalPoints();
            var id = 0;
            foreach (var entry in iterator)
            {
                if (!entry.Equals(otherFreqSorted[id]))
                {
                    return false;
                }

                id++;
            }

            return true;
        }

        #endregion

        #region IAntennaCalibrationPointCollection

         /// <summary>
        /// Changes the calibration value.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        public void ChangeCalibrationValue(IAntennaCalibrationPointEntry item, float value, IUnitAntennaFactor unit)
        {
            // Throwing wrapper: the Try method has already put the reason into LastError, which
            // becomes the exception message.
            if (!TryChangeCalibrationValue(item, value, unit))
            {
                throw new ArgumentException(GetLastError());
            }
        }

     
        /// <summary>
        /// Tries the change calibration value.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        /// <returns></returns>
        public bool TryChangeCalibrationValue(IAntennaCalibrationPointEntry item, float value, IUnitAntennaFactor unit)
        {
            IAntennaCalibrationPointEntryInternal myItem;
            // Unlike a frequency change, a calibration value change runs no duplicate check; the
            // entry's own TryChangeCalibrationValue decides.
            if (!PreTestForTryChange(item, out myItem))
            {
                return false;
            }

            if (!myItem.TryChangeCalibrationValue(value, unit))
            {
                LastError = myItem.GetLastError();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Changes the frequency value.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        public void ChangeFrequencyValue(IAntennaCalibrationPointEntry item, double value, ICombinedSIUnit unit)
        {
            // Throwing wrapper around TryChangeFrequencyValue, using the stored LastError as the
            // message.
            if (!TryChangeFrequencyValue(item, value, unit))
            {
                throw new ArgumentException(GetLastError());
            }
        }

        /// <summary>
        /// Tries the change frequency value.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        /// <returns></returns>
        public bool TryChangeFrequencyValue(IAntennaCalibrationPointEntry item, double value, ICombinedSIUnit unit)
        {
            IAntennaCalibrationPointEntryInternal myItem;
            if (!PreTestForTryChange(item, out myItem))
            {
                return false;
            }

            // Both frequencies are converted to hertz so that one frequency in two units compares
            // equal. 1 GHz against 1000 MHz gives 1e9 both times, so the duplicate check is
            // skipped and a point can be re-expressed in another unit without matching itself.
            var unitHertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            var valueInHertzNew = SrmUnitConverter.Convert(value, unit, unitHertz);
            var valueInHertzOld = SrmUnitConverter.Convert(item.Frequency, item.FrequencyUnit, unitHertz);

            if (valueInHertzNew != valueInHertzOld)
            {
                try
                {
                    // A temporary entry with the new frequency and the current calibration value
                    // and unit serves as the search key. Its constructor may reject the values
                    // with an ArgumentException, which is logged and turned into LastError.
                    var itemToAdd = new AntennaCalibrationPointEntry(value, unit, myItem.CalValue, myItem.AntennaFactorUnit);

                    if (CheckIfItemYetExistInList(itemToAdd))
                    {
                        LastError = LanguagePicker.Instance.GetValueForID("ID_FrequencyAlreadyExists");
                        return false;
                    }
                }
                catch (ArgumentException e)
                {
                    Alritra.Logging.Logger.WriteException(e);
                    LastError = e.Message;
                    return false;
                }
            }

            // Reached when the frequency is unchanged in hertz or matches no other point; the
            // entry may still refuse the change and supply its own error.
            if (!myItem.TryChangeFrequencyValue(value, unit))
            {
                LastError = myItem.GetLastError();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Pre test used for TryChangeFrequencyValue and TryChangeCalibrationValue
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="itemInternal">The item internal.</param>
        /// <returns></returns>
        private bool PreTestForTryChange(IAntennaCalibrationPointEntry item, out IAntennaCalibrationPointEntryInternal itemInternal)
        {
            // Checks run in a fixed order, each with its own localized message: null item, item
            // not in this collection, then item not implementing the internal interface.
            // itemInternal can be non-null even when false is returned for a missing item.
            itemInternal = null;
            if (null == item)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_NullItem");
                return false;
            }

            itemInternal = item as IAntennaCalibrationPointEntryInternal;

            if (IndexOf(item) < 0)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_ItemNotAvailable");
                return false;
            }

            if (null == itemInternal)
            {
                LastError =
                    LanguagePicker.Instance.GetValueForID("ID_NoIAntennaCalibrationPointEntryInternal");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Changes the calibration point values unit.
        /// </summary>
        /// <param name="unit">The unit.</param>
        public void ChangeCalibrationPointValuesUnit(IUnitAntennaFactor unit)
        {
            // Throwing wrapper; on failure some entries may already carry the new unit.
            if (!TryChangeCalibrationPointValuesUnit(unit))
            {
                throw new ArgumentException(GetLastError());
            }
        }

        /// <summary>
        /// Tries the change calibration point values unit.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <returns></returns>
        public bool TryChangeCalibrationPointValuesUnit(IUnitAntennaFactor unit)
        {
            // Each frequency is converted to megahertz, as in ConvertListEntriesToSelectedUnit,
            // because the antenna factor conversion takes the frequency as an input.
            var hertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
            foreach (var entry in List)
            {
                // Units are compared by reference, and entries already in the target unit are left
                // untouched.
                if (entry.AntennaFactorUnit != unit)
                {
                    var frequencyInHz = SrmUnitConverter.Convert(entry.Frequency, entry.FrequencyUnit, hertz);
                    var convertedCalibrationValue = (float)SrmUnitConverter.Convert(entry.CalValue, frequencyInHz, entry.AntennaFactorUnit, unit);
                    // Stops at the first entry that fails, with that entry's error in LastError;
                    // entries converted before it keep the new unit.
                    if (!TryChangeCalibrationValue(entry, convertedCalibrationValue, unit))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Gets the entry with max frequency.
        /// </summary>
        /// <returns></returns>
        public IAntennaCalibrationPointEntry GetEntryWithMaxFrequency()
        {
            // An empty collection gives null; otherwise the result is the last element of the
            // ascending frequency sort.
            var items = GetFrequencySortedCalPoints();

            if (items.Count == 0)
            {
                return null;
            }

            return items[items.Count - 1];
        }

        /// <summary>
        /// Gets the entry with min frequency.
        /// </summary>
        /// <returns></returns>
        public IAntennaCalibrationPointEntry GetEntryWithMinFrequency()
        {
            // An empty collection gives null; otherwise the result is the first, lowest-frequency
            // element.
            var items = GetFrequencySortedCalPoints();

            if (items.Count == 0)
            {
                return null;
            }

            return items[0];
        }


        /// <summary>
        /// Gets the entry with max CalValue.
        /// </summary>
        /// <returns></returns>
        public IAntennaCalibrationPointEntry GetEntryWithMaxCalValue(IUnitAntennaFactor selectedUnit)
        {
            // Uses the list returned by GetCopiedItemCollection. Every value is converted to
            // selectedUnit before sorting, so the comparer ranks all entries in one unit.
            var items = GetCopiedItemCollection();

            ConvertListEntriesToSelectedUnit(items, selectedUnit);

            var comparer = new AntennaCalibrationPointEntryComparer<IAntennaCalibrationPointEntry, IUnitAntennaFactor>(selectedUnit);

            items.Sort(comparer.CompareCalValues);

            if (items.Count == 0)
            {
                return null;
            }

            return items[items.Count - 1];
        }

        /// <summary>
        /// For each entry not already in selectedUnit, rewrites CalValue and AntennaFactorUnit
        /// through the internal interface, using the frequency in MHz. Entries that lack that
        /// interface keep their own unit and value.
        /// </summary>
        private void ConvertListEntriesToSelectedUnit(List<IAntennaCalibrationPointEntry> calPoints, IUnitAntennaFactor selectedUnit)
        {
            foreach (var entry in calPoints)
            {
                if (entry.AntennaFactorUnit != selectedUnit)
                {
                    var antennaInternal = entry as IAntennaCalibrationPointEntryInternal;

                    if (antennaInternal != null)
                    {
                        var mHz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
                        var frequ = SrmUnitConverter.Convert(entry.Frequency, entry.FrequencyUnit, mHz);

                        antennaInternal.CalValue = (float)SrmUnitConverter.Convert(entry.CalValue, frequ,
                                                                                   entry.AntennaFactorUnit, selectedUnit);
                        antennaInternal.AntennaFactorUnit = selectedUnit;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the entry with min  CalValue.
        /// </summary>
        /// <returns></returns>
        public IAntennaCalibrationPointEntry GetEntryWithMinCalValue(IUnitAntennaFactor selectedUnit)
        {
            // Same steps as GetEntryWithMaxCalValue, but takes the first element of the ascending
            // sort.
            var items = GetCopiedItemCollection();

            ConvertListEntriesToSelectedUnit(items, selectedUnit);

            var comparer = new AntennaCalibrationPointEntryComparer<IAntennaCalibrationPointEntry, IUnitAntennaFactor>(selectedUnit);

            items.Sort(comparer.CompareCalValues);

            if (items.Count == 0)
            {
                return null;
            }

            return items[0];
        }

        /// <summary>
        /// Gets the entries sorted by frequency.
        /// </summary>
        /// <returns></returns>
        public List<IAntennaCalibrationPointEntry> GetFrequencySortedCalPoints()
        {
            // Sorts the list from GetCopiedItemCollection with FrequencyPointComparer; callers
            // index into the result, so position 0 is the lowest frequency.
            var items = GetCopiedItemCollection();
            items.Sort(FrequencyPointComparer<IFrequencyPointEntry>.CompareIFrequencyPoints);

            return items;
        }

        /// <summary>
        /// Determines whether the entries in the collection satisfies the minimum number of entries to transfer
        /// </summary>
        /// <param name="failedItems">List of failed items, if false is returned</param>
        /// <param name="itemType">Item type of collection, will be added if it fails to the IMinCheckDto objects</param>
        /// <param name="itemName">Item name of collection, will added if it fails to the IMinCheckDto objects</param>
        /// <returns>
        /// true: If the criteria applies to the value, false, if it fails
        /// </returns>
        public bool CheckMinTableEntriesForTransfer(out List<Common.Interfaces.IMinCheckDto> failedItems, string itemType, string itemName)
        {
            // failedItems stays null on success. On failure it holds the single record produced by
            // the checker, which is run with a minimum of 2.
            failedItems = null;
            Common.Interfaces.IMinCheckDto failedItem;
            if (ItemBaseCollectionMinEntriesForTransferChecker<IAntennaCalibrationPointEntry>.Check(this, itemType, itemName, _minimumNumberOfEntries, out failedItem))
            {
                return true;
            }

            failedItems = new List<Common.Interfaces.IMinCheckDto> { failedItem };
            return false;
        }
        #endregion

        #endregion
    }
}
