/*
 * Keeps an ordered table of field point entries that together cover the range upward from a
 * collection-wide start frequency. Each entry is a frequency band with a stop frequency and a
 * field value. Every add, change, removal or start change ends in ReorgItems. ReorgItems sorts the
 * entries by stop frequency, sets each entry's start to the previous entry's stop (the first to
 * the collection start) and writes that order back into List. The Try methods check for duplicate
 * stop frequencies and for stops below the start and report failures through LastError, while the
 * plain variants throw ArgumentException with that text.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard
{
    [Serializable]
    public class FieldPointEntryCollection : ItemBaseWithRemoveCollection<IFieldPointEntry>,
                                             IFieldPointEntryCollection, ICheckCollectionForMinTableEntries
    {
        #region Constants

        /// <summary>
        /// Lower bound used only by CheckMinTableEntriesForTransfer; the table must hold at least
        /// this many entries to pass the transfer check.
        /// </summary>
        private const int _minimumNumberOfEntries = 1;
        /// <summary>
        /// Handed to the base class through MaxNumberOfEntries in the constructor.
        /// </summary>
        private const int _maximumNumberOfEntries = 100;

        #endregion

        #region Fields

        /// <summary>
        /// Lower edge of the first band, stored in the unit it was given; ReorgItems copies it into
        /// the start frequency of the entry with the lowest stop.
        /// </summary>
        private double _startFrequency;
        private ICombinedSIUnit _startFrequencyUnit;

        #endregion

        #region Constructors

        public FieldPointEntryCollection()
        {
            MaxNumberOfEntries = _maximumNumberOfEntries;

            // The only rejecting check in TryChangeStartFrequency compares against the lowest
            // entry's stop, which cannot fail on an empty table, so a fresh collection starts at 1
            // Hz.
            ChangeStartFrequency(1, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz));
        }

        #endregion

        #region Implementation of IItemBaseCollection<IFieldPointEntry>

        /// <summary>
        /// Adds without the duplicate and start checks that TryAdd makes, then reorganises so the
        /// new entry is sorted in and the starts are rechained.
        /// </summary>
        public override int Add(IFieldPointEntry item)
        {
            var retVal = base.Add(item);
            ReorgItems(item);
            return retVal;
        }

        public override bool TryAdd(IFieldPointEntry item)
        {
            // Duplicate means another entry whose stop frequency, converted into the new item's
            // stop unit, is exactly equal; an existing 1 MHz stop rejects a new 1000 kHz stop.
            bool yetExists = CheckIfItemYetExistInList(item);
            if (yetExists)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_FrequencyAlreadyExists");
                return false;
            }

            // A stop below the collection start would lie outside the covered range, so it is
            // refused before base.TryAdd is called.
            bool freqBelowStart = CheckIfFrequencyIsBelowStartFrequency(item.StopFrequency,
                                                                        item.StopFrequencyUnit);
            if (freqBelowStart)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_FrequencyBandAlreadyUsed");
                return false;
            }

            var retVal = base.TryAdd(item);
            // Runs whatever base.TryAdd returned, so the table is re-sorted and listeners are
            // notified either way.
            ReorgItems(item);
            return retVal;
        }

        #endregion

        #region Private Functions

        private bool CheckIfFrequencyIsBelowStartFrequency(double stopFrequency,
                                                           ICombinedSIUnit stopFrequencyUnit)
        {
            // Converts into the collection's start unit so both numbers are compared in one unit;
            // a stop equal to the start counts as not below.
            double convFreq = SrmUnitConverter.Convert(stopFrequency, stopFrequencyUnit,
                                                       StartFrequencyUnit);
            if (convFreq < Startfrequency)
            {
                return true;
            }

            return false;
        }

        #endregion

        #region Implementation of IFieldPointEntryCollection

        /// <summary>
        /// Appends a band above the current highest. Start and stop are both set to the highest
        /// stop plus 10 in that entry's own unit, and its field value and unit are copied; a
        /// highest stop of 500 MHz gives a new entry at 510 MHz. With an empty table it uses the
        /// collection start and 1 V/m.
        /// </summary>
        public IFieldPointEntry AddNew()
        {
            double startFreq = Startfrequency;
            ICombinedSIUnit startFreqUnit = StartFrequencyUnit;
            double valFFR = 1;
            ILevelUnit valFFRUnit = UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.VoltPerMeter);

            List<IFieldPointEntry> copyCalPoints = GetCopiedAndSortedCalPoints();
            if (copyCalPoints.Count > 0)
            {
                var lastItem = copyCalPoints[copyCalPoints.Count - 1];
                startFreq = lastItem.StopFrequency + 10;
                startFreqUnit = lastItem.StopFrequencyUnit;
                valFFR = lastItem.ValueForFrequencyRange;
                valFFRUnit = lastItem.ValueForFrequencyRangeUnit;
            }

            IFieldPointEntry newItem = new FieldPointEntry(startFreq, startFreqUnit, startFreq, startFreqUnit,
                                                             valFFR, valFFRUnit, FieldFrequencyFormula.None, 0);
            return AddNew(newItem);
        }

        /// <summary>
        /// Copies the references into a new list so sorting does not reorder List itself;
        /// ReorgItems writes the sorted order back explicitly.
        /// </summary>
        private List<IFieldPointEntry> GetCopiedAndSortedCalPoints()
        {
            var retVal = GetCopyOfCalPoints();
            retVal.Sort(FrequencyPointComparer<IFrequencyPointEntry>.CompareIFrequencyPointsByStopFrequency);
            return retVal;
        }

        private List<IFieldPointEntry> GetCopyOfCalPoints()
        {
            var retVal = new List<IFieldPointEntry>();
            foreach (var item in List)
            {
                retVal.Add(item);
            }
            return retVal;
        }

        /// <summary>
        /// Throwing wrapper around TryChangeEntry; the exception message is the LastError text set
        /// by the failed step.
        /// </summary>
        public void ChangeEntry(IFieldPointEntry item, double stopFrequency, ICombinedSIUnit stopFrequencyUnit, double valueForFrequencyRange,
                                       ILevelUnit valueForFrequencyRangeUnit, FieldFrequencyFormula formula, float formulaValue)
        {
            if (!TryChangeEntry(item, stopFrequency, stopFrequencyUnit, valueForFrequencyRange, valueForFrequencyRangeUnit,
                                formula, formulaValue))
            {
                throw new ArgumentException(GetLastError());
            }
        }

        /// <summary>
        /// Checks run in order: item present and internal, no other entry with the same stop, stop
        /// not below the collection start. Only then is the entry itself changed and the table
        /// reorganised, so a change rejected by these checks leaves every entry untouched.
        /// </summary>
        public bool TryChangeEntry(IFieldPointEntry item, double stopFrequency, ICombinedSIUnit stopFrequencyUnit, double valueForFrequencyRange,
                                          ILevelUnit valueForFrequencyRangeUnit, FieldFrequencyFormula formula, float formulaValue)
        {
            IFieldPointEntryInternal itemInternal;
            if (!PreTestForTryChange(item, out itemInternal))
            {
                return false;
            }

            bool yetWithSameStopFreqExists = CheckIfItemYetWithStopFrequencyAlreadyExists(stopFrequency,
                                                                                          stopFrequencyUnit,
                                                                                          item);
            if(yetWithSameStopFreqExists)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_FrequencyAlreadyExists");
                return false;
            }

            bool freqBelowStart = CheckIfFrequencyIsBelowStartFrequency(stopFrequency,
                                                           stopFrequencyUnit);
            if(freqBelowStart)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_FrequencyOfItemIsBelowStandardStartFrequency");
                return false;
            }

            // Despite its name this holds the item's current start expressed in the new stop unit.
            // If that start lies above the new stop, the start is lowered to the stop so the entry
            // never receives an inverted band; start 200 MHz with new stop 150 MHz passes 150 MHz
            // as start. ReorgItems then sets the real start from the neighbour below.
            double convStopFreq = SrmUnitConverter.Convert(itemInternal.StartFrequency, itemInternal.StartFrequencyUnit,
                                                           stopFrequencyUnit);
            bool setItemsStartFreq = convStopFreq > stopFrequency;
            if (!itemInternal.TryChangeEntry(setItemsStartFreq? stopFrequency : itemInternal.StartFrequency,
                                             setItemsStartFreq? stopFrequencyUnit : itemInternal.StartFrequencyUnit,
                                             stopFrequency, stopFrequencyUnit, 
                                             valueForFrequencyRange, valueForFrequencyRangeUnit, formula, formulaValue))
            {
                // The entry's own validation text is passed up so callers read a single LastError.
                LastError = itemInternal.GetLastError();
                return false;
            }

            ReorgItems(item);
            return true;
        }

        /// <summary>
        /// Same duplicate rule as CheckIfItemYetExistInList but for a change: the entry being
        /// changed is skipped by hash code, so keeping its own stop frequency is allowed. Unlike
        /// that method, conversion exceptions are not caught here.
        /// </summary>
        private bool CheckIfItemYetWithStopFrequencyAlreadyExists(double stopFrequency, 
                                                                  ICombinedSIUnit stopFrequencyUnit,
                                                                  IFieldPointEntry toIgnoreItem)
        {
            foreach (var i in this)
            {
                if (i.GetHashCode() != toIgnoreItem.GetHashCode())
                {
                    double convVal = SrmUnitConverter.Convert(i.StopFrequency, i.StopFrequencyUnit, stopFrequencyUnit);
                    if(convVal == stopFrequency)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// After removal, the entry above the gap takes the removed entry's start through
        /// ReorgItems, so the bands stay contiguous.
        /// </summary>
        public override void RemoveTzm(IFieldPointEntry item)
        {
            base.RemoveTzm(item);
            ReorgItems(item);
        }
        
        private bool CheckIfItemYetExistInList(IFieldPointEntry item)
        {
            // A null item is reported as not a duplicate.
            if (null == item)
            {
                return false;
            }

            foreach (var calPoint in List)
            {
                // Skips the entry whose hash code equals the candidate's, so an entry already in
                // the list is not matched against itself.
                if(calPoint.GetHashCode() != item.GetHashCode())
                {
                    // An entry whose stop frequency cannot be converted counts as no match, and
                    // the loop continues with the next entry.
                    try
                    {
                        double convVal = SrmUnitConverter.Convert(calPoint.StopFrequency, calPoint.StopFrequencyUnit,
                                                                  item.StopFrequencyUnit);
                        if (convVal == item.StopFrequency)
                        {
                            return true;
                        }
                    }
                        // ReSharper disable once EmptyGeneralCatchClause
                    catch (Exception)
                    {
                        // die if-Strukturen sind okay, nur beim SrmUnitConverter kommt es zu Exceptions.
                    }
                }
            }
            return false;
        }

        #region Reorganisation of Cal Points

        /// <summary>
        /// Sorts by stop frequency and walks upward, setting each entry's start to the previous
        /// entry's stop. With start 1 Hz and stops 100 Hz and 50 Hz, the 50 Hz entry becomes 1 Hz
        /// to 50 Hz and the 100 Hz entry becomes 50 Hz to 100 Hz. The sorted order replaces List
        /// slot by slot, then one change notification is raised for changedItem, which is null
        /// after a start frequency change.
        /// </summary>
        private void ReorgItems(IFieldPointEntry changedItem)
        {
            List<IFieldPointEntry> copyCalPoints = GetCopiedAndSortedCalPoints();
            double startFreq = Startfrequency;
            ICombinedSIUnit startFreqUnit = StartFrequencyUnit;

            int i = 0;
            foreach (var point in copyCalPoints)
            {
                var lp = point as IFieldPointEntryInternal;
                if (null != lp)
                {
                    lp.TryChangeEntry(startFreq, startFreqUnit, lp.StopFrequency, lp.StopFrequencyUnit, lp.ValueForFrequencyRange,
                                      lp.ValueForFrequencyRangeUnit, lp.Formula, lp.FormulaValue);
                    // The next entry's start takes this entry's stop in this entry's unit, so
                    // start and stop of one entry may carry different units.
                    startFreq = lp.StopFrequency;
                    startFreqUnit = lp.StopFrequencyUnit;
                    // Index i counts only entries of the internal type, so slot i receives the
                    // i-th of them in sorted order.
                    List[i] = lp;
                    i++;
                }
            }

            NotifyItemChanged(this, changedItem);
        }

        #endregion

        #endregion

        #region Implementation of ICloneable

        /// <summary>
        /// Builds a new collection with the same start, then clones each entry and adds it with
        /// Add, which skips the TryAdd checks and re-sorts after each one. Parent is shared, not
        /// cloned.
        /// </summary>
        public object Clone()
        {
            var retVal = new FieldPointEntryCollection();
            retVal.ChangeStartFrequency(Startfrequency, StartFrequencyUnit);
            foreach (var item in this)
            {
                var tmpItem = (IFieldPointEntry)item.Clone();
                retVal.Add(tmpItem);
            }

            retVal.Parent = Parent;
            return retVal;
        }

        #endregion

        #region Implementation of IEquatable<IFieldPointEntryCollection>

        /// <summary>
        /// Equal when counts match, the other start converted into this start unit matches exactly,
        /// and entries match pairwise by index, so order matters as well as content.
        /// </summary>
        public bool Equals(IFieldPointEntryCollection other)
        {
            if (other == null)
            {
                return false;
            }

            if (other.Count != Count)
            {
                return false;
            }

            double otherStartVal = SrmUnitConverter.Convert(other.Startfrequency, other.StartFrequencyUnit, StartFrequencyUnit);
            if(otherStartVal != Startfrequency)
            {
                return false;
            }

            int i = 0;
            foreach (var item in this)
            {
                if (!item.Equals(other[i]))
                {
                    return false;
                }
                i++;
            }

            return true;
        }

        #endregion


        #region Start

        public double Startfrequency
        {
            get { return _startFrequency; }
        }

        public ICombinedSIUnit StartFrequencyUnit
        {
            get { return _startFrequencyUnit; }
        }

        /// <summary>
        /// Throwing wrapper around TryChangeStartFrequency, using its LastError text as the
        /// message.
        /// </summary>
        public void ChangeStartFrequency(double startFrequency, ICombinedSIUnit startFrequencyUnit)
        {
            if (!TryChangeStartFrequency(startFrequency, startFrequencyUnit))
            {
                throw new ArgumentException(GetLastError());
            }
        }

        /// <summary>
        /// Rejects a start above the lowest entry's stop, compared in that entry's unit; 1 kHz
        /// against a lowest stop of 500 Hz fails. The new and current starts are both converted to
        /// hertz, and if equal nothing changes, not even the stored unit, and no notification is
        /// raised. Otherwise the start is stored and ReorgItems moves the first entry's start to
        /// it.
        /// </summary>
        public bool TryChangeStartFrequency(double startFrequency, ICombinedSIUnit startFrequencyUnit)
        {
            var copyCalPoints = GetCopiedAndSortedCalPoints();
            if(copyCalPoints == null)
            {
                return false;
            }

            if (copyCalPoints.Count > 0)
            {
                // Index 0 of the sorted copy is the entry with the lowest stop frequency.
                var calPoint = copyCalPoints[0];
                double stopFreqConverted = SrmUnitConverter.Convert(startFrequency, startFrequencyUnit, calPoint.StopFrequencyUnit);
                if (stopFreqConverted > calPoint.StopFrequency)
                {
                    LastError = LanguagePicker.Instance.GetValueForID("ID_StartFrequencIsAboveStopFrequencyOfItem");
                    return false;
                }
            }

            double freq = SrmUnitConverter.Convert(startFrequency, 
                                                   startFrequencyUnit,
                                                   UnitFlyweightFactory.Instance.GetCombinedSIUnit(
                                                                                      CombinedSIUnitKeys.Hertz));

            double existingStartFreq = SrmUnitConverter.Convert(_startFrequency, 
                                                           _startFrequencyUnit,
                                                           UnitFlyweightFactory.Instance.GetCombinedSIUnit(
                                                                                              CombinedSIUnitKeys.Hertz));
            if (existingStartFreq == freq)
            {
                return true;
            }

            _startFrequency = startFrequency;
            _startFrequencyUnit = startFrequencyUnit;
            ReorgItems(null);
            return true;
        }

        #endregion

        #region Safety Checks

        /// <summary>
        /// Shared precondition for changes: item not null, present in this collection, and of the
        /// internal type whose values can be set. Each failure sets its own LastError; on a false
        /// result callers must not use itemInternal.
        /// </summary>
        private bool PreTestForTryChange(IFieldPointEntry item, out IFieldPointEntryInternal itemInternal)
        {
            itemInternal = null;
            if (null == item)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_NullItem");
                return false;
            }

            itemInternal = item as IFieldPointEntryInternal;

            if (IndexOf(item) < 0)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_ItemNotAvailable");
                return false;
            }

            if (itemInternal == null)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_NoIFieldPointEntryInternal");
                return false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Passes the minimum of one entry to the shared checker; on success failedItems stays
        /// null, on failure it holds only the checker's single result.
        /// </summary>
        public bool CheckMinTableEntriesForTransfer(out List<IMinCheckDto> failedItems, string itemType, string itemName)
        {
            failedItems = null;

            IMinCheckDto dto;
            if (ItemBaseCollectionMinEntriesForTransferChecker<IFieldPointEntry>.Check(this, itemType, itemName, _minimumNumberOfEntries, out dto))
            {
                return true;
            }

            failedItems = new List<IMinCheckDto>();
            failedItems.Add(dto);
            return false;
        }
    }
}
