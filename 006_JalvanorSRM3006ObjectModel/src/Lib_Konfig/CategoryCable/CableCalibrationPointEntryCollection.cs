/*
 * Holds the calibration points of one cable: a frequency, an attenuation value and a unit for
 * each, capped at 200 entries. A new entry is rejected if an existing one matches it, and the same
 * check guards frequency changes. Value and frequency edits go through the collection so that
 * membership and the duplicate check run before the change is handed to the entry's internal
 * interface. The query methods sort a list from GetCopiedItemCollection, either by frequency or by
 * calibration value, and read its ends. A separate check before transfer requires at least two
 * entries.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable
{
    [Serializable]
    public class CableCalibrationPointEntryCollection : ItemBaseWithRemoveCollection<ICableCalibrationPointEntry>,
                                                        ICableCalibrationPointCollection, ICheckCollectionForMinTableEntries
    {
        /// <summary>
        /// Lower bound used only by CheckMinTableEntriesForTransfer; adding and removing entries do
        /// not enforce it.
        /// </summary>
        private const int _minimumNumberOfEntries = 2;
        /// <summary>
        /// Upper bound, written into the inherited MaxNumberOfEntries by the constructor.
        /// </summary>
        private const int _maximumNumberOfEntries = 200;

        public CableCalibrationPointEntryCollection()
        {
            MaxNumberOfEntries = _maximumNumberOfEntries;
        }

        #region Overrides

        /// <summary>
        /// The duplicate check runs first and stops the add with a localized LastError; only a new
        /// frequency reaches the base class, which makes the final decision.
        /// </summary>
        public override bool TryAdd(ICableCalibrationPointEntry item)
        {
            bool test = CheckIfItemYetExistInList(item);
            if (test == true)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_FrequencyAlreadyExists");
                return false;
            }
            return base.TryAdd(item);
        }

        #endregion

        #region Implementation of ICableCalibrationPointCollection

        /// <summary>
        /// Proposes the next free point. The entries are sorted by frequency and 10 is added to the
        /// highest one, in that entry's own unit. For example, a highest point of 2 GHz gives 12
        /// GHz, and an empty collection gives 10 MHz. The new point starts at calibration value 0
        /// in decibels.
        /// </summary>
        public ICableCalibrationPointEntry AddNew()
        {
            // Default frequency, used unchanged only when the collection is empty.
            double freqValue = 10;
            ICombinedSIUnit freqUnit;
            List<ICableCalibrationPointEntry> freqPointEntries = new List<ICableCalibrationPointEntry>();
            foreach (ICableCalibrationPointEntry item in List)
            {
                freqPointEntries.Add(item);
            }
            // After sorting ascending, the last element is the highest frequency that the step of
            // 10 is added to.
            freqPointEntries.Sort(FrequencyPointComparer<IFrequencyPointEntry>.CompareIFrequencyPoints);
            if (freqPointEntries.Count <= 0)
            {
                freqUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
            }
            else
            {
                ICableCalibrationPointEntry lastListEntry = freqPointEntries[freqPointEntries.Count - 1];
                // The step is added in the last entry's unit, so 10 means 10 kHz, 10 MHz or 10 GHz
                // depending on that unit.
                freqValue = lastListEntry.Frequency + 10;
                freqUnit = lastListEntry.FrequencyUnit;
            }
            ICableCalibrationPointEntry newItem = new CableCalibrationPointEntry(freqValue, freqUnit, 0f,
                                                                                 UnitFlyweightFactory.Instance.
                                                                                     GetCableAttenuationUnit
                                                                                     (CableFactorUnitKeys.Dezibel));
            // Passes the built entry to the AddNew overload that takes an item.
            return AddNew(newItem);
        }

        /// <summary>
        /// Check if a given ICalibrationPoint is already available in this collection
        /// 
        /// Important hint: We are NOT testing the reference equality here only, we
        /// use the IEquatable implementation of the CalibrationPoint
        /// 
        /// If the received parameter item is null, false is returned
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool CheckIfItemYetExistInList(IFrequencyPointEntry item)
        {
            // A matching element counts only when its hash code differs from item's and
            // item.Equals(element) is true.
            if (item == null) return false;

            foreach (IFrequencyPointEntry value in List)
            {
                if ((value.GetHashCode() != item.GetHashCode())
                    && (item.Equals(value)))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Comparision

        /// <summary>
        /// Clones each entry into a new collection. The copy gets the same Parent reference; the
        /// parent is not cloned.
        /// </summary>
        public object Clone()
        {
            ICableCalibrationPointCollection copyCollection = new CableCalibrationPointEntryCollection();
            foreach (ICableCalibrationPointEntry item in this)
            {
                ICableCalibrationPointEntry copyItem = (ICableCalibrationPointEntry) item.Clone();
                copyCollection.Add(copyItem);
            }
            copyCollection.Parent = Parent;
            return copyCollection;
        }

        /// <summary>
        /// Compares the counts first, then compares both lists sorted by frequency pairwise.
        /// Insertion order therefore does not matter: a collection holding 20 then 10 equals one
        /// holding 10 then 20 when those entries are equal.
        /// </summary>
        public bool Equals(ICableCalibrationPointCollection other)
        {
            if (other == null) return false;
            if (other.Count != Count) return false;
            List<ICableCalibrationPointEntry> thisSortedList = GetFrequencySortedCalPoints();
            List<ICableCalibrationPointEntry> otherSortedList = other.GetFrequencySortedCalPoints();
            int i = 0;
            foreach (ICableCalibrationPointEntry item in thisSortedList)
            {
                if (!item.Equals(otherSortedList[i]))
                {
                    return false;
                }
                i++;
            }
            return true;
        }
        #endregion

        #region CalValue

        /// <summary>
        /// Throwing variant; the exception message is whatever the Try method left in LastError.
        /// </summary>
        public void ChangeCalibrationValue(ICableCalibrationPointEntry item, float value, IUnitCableAttenuationFactor unit)
        {
            if (!TryChangeCalibrationValue(item, value, unit)) throw new ArgumentException(GetLastError());
        }

        /// <summary>
        /// After the pre-checks pass, the entry validates the value itself, and its error text is
        /// copied up so callers read one LastError.
        /// </summary>
        public bool TryChangeCalibrationValue(ICableCalibrationPointEntry item, float value, IUnitCableAttenuationFactor unit)
        {
            ICableCalibrationPointEntryInternal itemInternal;
            if (!PreTestForTryChange(item, out itemInternal)) return false;
            if (!itemInternal.TryChangeCalibrationValue(value, unit))
            {
                LastError = itemInternal.GetLastError();
                return false;
            }
            return true;
        }

        #endregion

        #region Frequency

        public void ChangeFrequencyValue(ICableCalibrationPointEntry item, double value, ICombinedSIUnit unit)
        {
            if (!TryChangeFrequencyValue(item, value, unit)) throw new ArgumentException(GetLastError());
        }

        /// <summary>
        /// Both the new and the current frequency are converted to hertz. This lets a change of
        /// unit alone, such as 1 MHz to 1000 kHz (both 1e6 Hz), skip the duplicate check.
        /// </summary>
        public bool TryChangeFrequencyValue(ICableCalibrationPointEntry item, double value, ICombinedSIUnit unit)
        {
            ICableCalibrationPointEntryInternal itemInternal;
            if (!PreTestForTryChange(item, out itemInternal)) return false;
            ICombinedSIUnit unitHz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            double currentValueHz = SrmUnitConverter.Convert(value, unit, unitHz);
            double otherValueHz = SrmUnitConverter.Convert(item.Frequency, item.FrequencyUnit, unitHz);
            // do the second check only if frequency value has really been changed
            if (currentValueHz != otherValueHz)
            {
                try
                {
                    // A throwaway entry with the proposed frequency is used for the duplicate
                    // search. Its constructor may reject the value with an ArgumentException,
                    // which is logged and turned into LastError instead of being thrown.
                    ICableCalibrationPointEntry testItem = new CableCalibrationPointEntry(value, unit, itemInternal.CalValue, itemInternal.CalUnit);
                    if (CheckIfItemYetExistInList(testItem))
                    {
                        LastError = LanguagePicker.Instance.GetValueForID("ID_FrequencyAlreadyExists");
                        return false;
                    }
                }
                catch (ArgumentException internalException)
                {
                    Logger.WriteException(internalException);
                    LastError = internalException.Message;
                    return false;
                }
            }

            // everything is ok, apply changes, and report success
            if (!itemInternal.TryChangeFrequencyValue(value, unit))
            {
                LastError = itemInternal.GetLastError();
                return false;
            }
            return true;
        }

        #endregion

        #region EntryWithMaxMinFrequency
        /// <summary>
        /// Each min/max lookup returns null for an empty collection rather than throwing.
        /// </summary>
        public ICableCalibrationPointEntry GetEntryWithMaxFrequency()
        {
            List<ICableCalibrationPointEntry> sortedCalPoints = GetFrequencySortedCalPoints();
            if (sortedCalPoints.Count == 0)
            {
                return null;
            }
            return sortedCalPoints[sortedCalPoints.Count - 1];
        }

        public ICableCalibrationPointEntry GetEntryWithMinFrequency()
        {
            List<ICableCalibrationPointEntry> sortedCalPoints = GetFrequencySortedCalPoints();
            if (sortedCalPoints.Count == 0)
            {
                return null;
            }
            return sortedCalPoints[0];
        }

        /// <summary>
        /// Uses the calibration-value order, not the frequency order, so the highest frequency and
        /// the highest value can be different entries.
        /// </summary>
        public ICableCalibrationPointEntry GetEntryWithMaxCalValue()
        {
            List<ICableCalibrationPointEntry> sortedCalPoints = GetCalibrationPointSortedCollection();
            if (sortedCalPoints.Count == 0)
            {
                return null;
            }
            return sortedCalPoints[sortedCalPoints.Count - 1];
        }

        public ICableCalibrationPointEntry GetEntryWithMinCalValue()
        {
            List<ICableCalibrationPointEntry> sortedCalPoints = GetCalibrationPointSortedCollection();
            if (sortedCalPoints.Count == 0)
            {
                return null;
            }
            return sortedCalPoints[0];
        }

        /// <summary>
        /// Sorted by the cable comparer's CompareCalValues; the Max and Min lookups take the last
        /// and first element.
        /// </summary>
        private List<ICableCalibrationPointEntry> GetCalibrationPointSortedCollection()
        {
            List<ICableCalibrationPointEntry> itemList = GetCopiedItemCollection();
            itemList.Sort(CableCalibrationPointEntryComparer<ICableCalibrationPointEntry>.CompareCalValues);
            return itemList;
        }
        #endregion

        /// <summary>
        /// Return a copy Collection with items sorted with ICableCalibrationPointEntry.Frequency
        /// </summary>
        /// <returns></returns>
        public List<ICableCalibrationPointEntry> GetFrequencySortedCalPoints()
        {
            // Equals and the frequency min/max lookups depend on the ascending frequency order set
            // here.
            List<ICableCalibrationPointEntry> itemList = GetCopiedItemCollection();
            itemList.Sort(FrequencyPointComparer<IFrequencyPointEntry>.CompareIFrequencyPoints);
            return itemList;
        }

        #region Helper Methods

        /// <summary>
        /// Checks run in a fixed order: null, then membership by IndexOf, then the internal
        /// interface that carries the mutating methods. The method returns true only when all three
        /// pass, and each failure sets its own localized LastError.
        /// </summary>
        private bool PreTestForTryChange(ICableCalibrationPointEntry item, out ICableCalibrationPointEntryInternal itemInternal)
        {
            itemInternal = null;
            if (item == null)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_NullItem");
                return false;
            }
            itemInternal = item as ICableCalibrationPointEntryInternal;
            if (IndexOf(item) < 0)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_ItemNotAvailable");
                return false;
            }
            if (itemInternal == null)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_NoICableCalibrationPointEntryInternal");
                return false;
            }
            return true;
        }
        #endregion


        /// <summary>
        /// On success, failedItems stays null. On failure, the checker's single failed item is
        /// wrapped in a one-element list, with the caller's type and name labels passed through.
        /// </summary>
        public bool CheckMinTableEntriesForTransfer(out List<IMinCheckDto> failedItems, string itemType, string itemName)
        {
            failedItems = null;
            IMinCheckDto failedItem;
            bool checkResult = ItemBaseCollectionMinEntriesForTransferChecker<ICableCalibrationPointEntry>.Check(this, itemType, itemName, _minimumNumberOfEntries, out failedItem);
            if (checkResult == true)
            {
                return true;
            }

            failedItems = new List<IMinCheckDto>();
            failedItems.Add(failedItem);
            return false;
        }
    }
}
