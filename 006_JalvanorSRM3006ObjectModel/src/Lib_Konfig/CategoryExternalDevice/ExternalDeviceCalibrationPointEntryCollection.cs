using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice
{
    /// <summary>
    /// Class to manage the calibration point collection for external device.
    /// </summary>
    [Serializable()]
    public class ExternalDeviceCalibrationPointEntryCollection : ItemBaseWithRemoveCollection<IExternalDeviceCalibrationPointEntry>, IExternalDeviceCalibrationPointCollection, ICheckCollectionForMinTableEntries
    {
        /// <summary>
        /// A table needs at least two points before it may be transferred; this is checked in
        /// CheckMinTableEntriesForTransfer, not when entries are added or removed.
        /// </summary>
        private const int _minimumNumberOfEntries = 2;
        private const int _maximumNumberOfEntries = 100;

        /// <summary>
        /// Constructor
        /// </summary>
        public ExternalDeviceCalibrationPointEntryCollection()
        {
            // The upper bound is passed to the base collection, which holds the limit of 100
            // entries.
            MaxNumberOfEntries = _maximumNumberOfEntries;
        }

        #region Implements IExternalDeviceCalibrationPointCollection

        /// <summary>
        /// Override specialized for external device. Try add a <see cref="IExternalDeviceCalibrationPointEntry"/> instance.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public override bool TryAdd(IExternalDeviceCalibrationPointEntry item)
        {
            // Adding an entry whose frequency matches an existing entry is refused, and the
            // localized reason is stored in LastError.
            bool arg = this.CheckIfItemYetExistInList(item);
            if (arg)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_FrequencyAlreadyExists");
                return false;
            }
            return base.TryAdd(item);
        }

        /// <summary>
        /// Add a <see cref="IExternalDeviceCalibrationPointEntry"/> instance. To the collection
        /// with calculated default values
        /// </summary>
        /// <returns></returns>
        public IExternalDeviceCalibrationPointEntry AddNew()
        {
            // The new point gets 10 MHz on an empty table, else the highest frequency plus 10 in
            // that entry's unit, e.g. 250 kHz gives 260 kHz.
            double frequency = 10.0;
            ICombinedSIUnit frequencyUnit;

            // create a new test list and sort them
            List<IExternalDeviceCalibrationPointEntry> sortedItems = new List<IExternalDeviceCalibrationPointEntry>();
            foreach (IExternalDeviceCalibrationPointEntry item in this)
            {
                sortedItems.Add(item);
            }
            // Sorting a copy leaves the collection's own order untouched; the last element is then
            // the highest frequency.
            sortedItems.Sort(FrequencyPointComparer<IFrequencyPointEntry>.CompareIFrequencyPoints);

            if (sortedItems.Count <= 0)
            {
                // default initializer if there are no active values
                frequencyUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
            }
            else
            {
                // increase frequency by 10 in the unit of the highest entry
                IExternalDeviceCalibrationPointEntry proposedItem = sortedItems[sortedItems.Count - 1];
                // The step is added in the unit of the highest entry, so it stays above every
                // other point only if the comparer orders by the real frequency.
                frequency = proposedItem.Frequency + 10.0;
                frequencyUnit = proposedItem.FrequencyUnit;
            }
            // with the premise, that we have sorted the frequency, search for a new frequency>max-frequency
            IExternalDeviceCalibrationPointEntry temporaryItem = 
                new ExternalDeviceCalibrationPointEntry(frequency, frequencyUnit, 0.0F, UnitFlyweightFactory.Instance.GetExternalDeviceAttenuationUnit(ExternalDeviceFactorUnitKeys.Dezibel));

            // The attenuation starts at 0 dB.
            return this.AddNew(temporaryItem);
        }

        /// <summary>
        /// Returns true when another entry equal to the item is already in the list.
        /// </summary>
        private bool CheckIfItemYetExistInList(IFrequencyPointEntry item)
        {
            // check if item is already in list 
            if (item == null)
            {
                return false;
            }
            foreach (IFrequencyPointEntry temp in this.List)
            {
                // Comparing hash codes first keeps the item from matching itself when it is
                // already in the list, so only a different entry that compares equal counts as a
                // duplicate.
                if (temp.GetHashCode() != item.GetHashCode() && item.Equals(temp))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Clones the instance.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Each entry is cloned so that edits to the copy do not reach this table; the Parent
            // reference itself is shared.
            ExternalDeviceCalibrationPointEntryCollection thisClone = new ExternalDeviceCalibrationPointEntryCollection();

            // clone all elements
            foreach (IExternalDeviceCalibrationPointEntry item in this)
            {
                IExternalDeviceCalibrationPointEntry clone = item.Clone() as IExternalDeviceCalibrationPointEntry;
                thisClone.Add(clone);
            }

            thisClone.Parent = this.Parent;
            return thisClone;
        }

        /// <summary>
        /// Determines whether the specified <paramref name="other" /> is equal.
        /// </summary>
        /// <param name="other">The other reference object to compare to.</param>
        /// <returns></returns>
        public bool Equals(IExternalDeviceCalibrationPointCollection other)
        {
            if (other == null)
            {
                return false;
            }

            if (other.Count != this.Count)
            {
                return false;
            }

            // Both tables are compared in frequency order, so two tables holding the same points
            // in a different insertion order are equal.
            List<IExternalDeviceCalibrationPointEntry> sortedItems = GetFrequencySortedCalPoints();
            List<IExternalDeviceCalibrationPointEntry> otherSortedItems = other.GetFrequencySortedCalPoints();

            int i = 0;
            foreach (IExternalDeviceCalibrationPointEntry calItem in sortedItems)
            {
                // The counts were checked above, so the index into the other list stays in range.
                if (calItem.Equals(otherSortedItems[i])==false)
                    return false;
                i++;
            }
            return true;
        }

        /// <summary>
        /// Changes the cal value.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        /// <exception cref="System.ArgumentException">lastError</exception>
        public void ChangeCalibrationValue(IExternalDeviceCalibrationPointEntry item, float value, IUnitExternalDeviceAttenuationFactor unit)
        {
            // Throws with the message from LastError, which the Try method sets on every failure
            // path.
            if (TryChangeCalibrationValue(item, value, unit) == false)
                throw new ArgumentException(GetLastError());
        }

        /// <summary>
        /// Tries to change the cal value.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        /// <returns></returns>
        public bool TryChangeCalibrationValue(IExternalDeviceCalibrationPointEntry item, float value, IUnitExternalDeviceAttenuationFactor unit)
        {
            IExternalDeviceCalibrationPointEntryInternal itemInternal;
            // On failure the precheck has already set LastError.
            if (!PreTestForTryChange(item, out itemInternal))
                return false; // last error is set in preTest

            // external device has a unit
            if (!itemInternal.TryChangeCalibrationValue(value, unit))
            {
                LastError = itemInternal.GetLastError();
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
        /// <exception cref="System.ArgumentException">lastError</exception>
        public void ChangeFrequencyValue(IExternalDeviceCalibrationPointEntry item, double value, ICombinedSIUnit unit)
        {
            if (TryChangeFrequencyValue(item, value, unit) == false)
                throw new ArgumentException(GetLastError());
        }

        /// <summary>
        /// Tries to change the calldata
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        /// <returns></returns>
        public bool TryChangeFrequencyValue(IExternalDeviceCalibrationPointEntry item, double value, ICombinedSIUnit unit)
        {
            IExternalDeviceCalibrationPointEntryInternal itemInternal;
            if (this.PreTestForTryChange(item, out itemInternal) == false)
                return false; // last error is set in preTest

            // change frequency, check if change in list is possible
            ICombinedSIUnit hertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            // Both frequencies are converted to Hz, so 1 MHz and 1000 kHz count as the same value
            // and no duplicate check is done.
            double newFreqInHz = SrmUnitConverter.Convert(value, unit, hertz);
            double oldFreqInHz = SrmUnitConverter.Convert(item.Frequency, item.FrequencyUnit, hertz);

            // check if new entry is valid and an additional item to the list
            if (newFreqInHz != oldFreqInHz)
            {
                // The constructor of a temporary entry validates the value and unit; an
                // ArgumentException becomes a false return with the message in LastError.
                try
                {
                    ExternalDeviceCalibrationPointEntry temporaryItem =
                        new ExternalDeviceCalibrationPointEntry(value, unit, itemInternal.CalValue, itemInternal.CalUnit);

                    // The temporary entry is a new object, so its hash code differs from the item
                    // being edited and the item itself can match as a duplicate.
                    bool arg = CheckIfItemYetExistInList(temporaryItem);
                    if (arg)
                    {
                        LastError = LanguagePicker.Instance.GetValueForID("ID_FrequencyAlreadyExists");
                        return false;
                    }
                }
                catch (ArgumentException ex)
                {
                    Logger.WriteException(ex);
                    LastError = ex.Message;
                    return false;
                }
            }

            // value is valid
            if (!itemInternal.TryChangeFrequencyValue(value, unit))
            {
                LastError = itemInternal.GetLastError();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gets the <see cref="IExternalDeviceCalibrationPointEntry "/>instance with the highest value for the frequency property.
        /// </summary>
        /// <returns></returns>
        public IExternalDeviceCalibrationPointEntry GetEntryWithMaxFrequency()
        {
            // Returns null on an empty table; with one entry, max and min are the same entry.
            List<IExternalDeviceCalibrationPointEntry> sortedItems = this.GetFrequencySortedCalPoints();
            if (sortedItems.Count == 0)
            {
                return null;
            }
            return sortedItems[sortedItems.Count - 1];
        }

        /// <summary>
        /// Gets the <see cref="IExternalDeviceCalibrationPointEntry "/>instance with the lowest value for the frequency property.
        /// </summary>
        /// <returns></returns>
        public IExternalDeviceCalibrationPointEntry GetEntryWithMinFrequency()
        {
            List<IExternalDeviceCalibrationPointEntry> sortedItems = this.GetFrequencySortedCalPoints();
            if (sortedItems.Count == 0)
            {
                return null;
            }
            return sortedItems[0];
        }

        /// <summary>
        /// Gets the <see cref="IExternalDeviceCalibrationPointEntry "/>instance with the highest value for the calibration value.
        /// </summary>
        /// <returns></returns>
        public IExternalDeviceCalibrationPointEntry GetEntryWithMaxCalValue()
        {
            // Orders by calibration value, not frequency.
            List<IExternalDeviceCalibrationPointEntry> sortedItems = this.GetCalibrationPointSortedCollection();
            if (sortedItems.Count == 0)
            {
                return null;
            }
            return sortedItems[sortedItems.Count - 1];
        }

        /// <summary>
        /// Gets the <see cref="IExternalDeviceCalibrationPointEntry "/>instance with the lowest value for the calibration value.
        /// </summary>
        /// <returns></returns>
        public IExternalDeviceCalibrationPointEntry GetEntryWithMinCalValue()
        {
            List<IExternalDeviceCalibrationPointEntry> sortedItems = this.GetCalibrationPointSortedCollection();
            if (sortedItems.Count == 0)
            {
                return null;
            }
            return sortedItems[0];
        }

        /// <summary>
        /// Gets a copied list of the item collection sorted by calibration value.
        /// </summary>
        /// <returns></returns>
        private List<IExternalDeviceCalibrationPointEntry> GetCalibrationPointSortedCollection()
        {
            List<IExternalDeviceCalibrationPointEntry> sortedItems = this.GetCopiedItemCollection();
            sortedItems.Sort(ExternalDeviceCalibrationPointEntryComparer<IExternalDeviceCalibrationPointEntry>.CompareCalValues);
            return sortedItems;
        }

        /// <summary>
        /// Gets a copied list of the item collection sorted by frequency.
        /// </summary>
        /// <returns></returns>
        public List<IExternalDeviceCalibrationPointEntry> GetFrequencySortedCalPoints()
        {
            List<IExternalDeviceCalibrationPointEntry> sortedItems = this.GetCopiedItemCollection();
            sortedItems.Sort(FrequencyPointComparer<IFrequencyPointEntry>.CompareIFrequencyPoints);
            return sortedItems;
        }

        #endregion
        
        /// <summary>
        /// Pre test for try change method.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="itemInternal">The item internal.</param>
        /// <returns></returns>
        private bool PreTestForTryChange(IExternalDeviceCalibrationPointEntry item, out IExternalDeviceCalibrationPointEntryInternal itemInternal)
        {
            // The out value is null whenever false is returned because of a null item.
            itemInternal = null;
            if (item == null)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_NullItem");
                return false;
            }
            itemInternal = item as IExternalDeviceCalibrationPointEntryInternal;

            // Only entries belonging to this collection may be changed through it.
            if (this.IndexOf(item) < 0)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_ItemNotAvailable");
                return false;
            }
            // The cast is checked after membership so that a foreign item reports "not available"
            // first.
            if (itemInternal == null)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_NoIExternalDeviceCalibrationPointEntryInternal");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks the minimum table entries defined for collection type.
        /// </summary>
        /// <param name="failedItems"></param>
        /// <param name="itemType"></param>
        /// <param name="itemName"></param>
        /// <returns></returns>
        public bool CheckMinTableEntriesForTransfer(out List<IMinCheckDto> failedItems, string itemType, string itemName)
        {
            failedItems = null;
            IMinCheckDto minCheckDto;

            // On failure, exactly one result describing the shortfall is returned in failedItems;
            // on success failedItems stays null.
            if (ItemBaseCollectionMinEntriesForTransferChecker<IExternalDeviceCalibrationPointEntry>.Check(this, itemType, itemName, _minimumNumberOfEntries, out minCheckDto))
            {
                return true;
            }

            failedItems = new List<IMinCheckDto>();
            failedItems.Add(minCheckDto);

            return false;
        }
    }
}
