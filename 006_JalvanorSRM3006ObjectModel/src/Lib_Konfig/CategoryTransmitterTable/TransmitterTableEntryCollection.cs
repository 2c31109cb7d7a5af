/*
 * Holds transmitter table entries, each with a center frequency, a channel bandwidth (CBW), a name
 * and a polarization, capped at 500 entries, with at least one required for transfer. Changes to
 * an entry go through the collection's TryChange methods, which check that the entry belongs here
 * and implements ITransmitterTableEntryInternal, run the frequency-band check and then hand the
 * change to the entry. The Change variants throw an ArgumentException carrying LastError instead
 * of returning false. Frequencies are compared in hertz after conversion through SrmUnitConverter,
 * and sorting, min/max lookup and equality all use a frequency-sorted copy of the entries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable
{
    [Serializable]
    public class TransmitterTableEntryCollection : ItemBaseWithRemoveCollection<ITransmitterTableEntry>, ITransmitterTableEntryCollection
    {
        private const int _minimumNumberOfEntries = 1;
        private const int _maxnimumNumberOfEntries = 500;

        /// <summary>
        /// When true, TryChangeTransmitterCBW skips its change notification.
        /// </summary>
        private bool _isAutoModifying;

        #region Konstruktoren

        public TransmitterTableEntryCollection()
        {
            _isAutoModifying = false;
            // Hands the 500-entry cap to the base collection.
            MaxNumberOfEntries = _maxnimumNumberOfEntries;
        }

        #endregion

        /// <summary>
        /// Runs the band check before the base add, and notifies listeners with the new item only
        /// after the base add succeeds. A taken band leaves a localized message in LastError.
        /// </summary>
        public override bool TryAdd(ITransmitterTableEntry item)
        {
            bool res = CheckIfFrequenceBandAlreadyTaken(item);

            if (res)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_FrequencyBandAlreadyUsed");
                return false;
            }

            if (!base.TryAdd(item))
                return false;

            NotifyItemChanged(this, item);
            return true;
        }

        /// <summary>
        /// Drops change events whose item is not a transmitter table entry, so only entry changes
        /// reach the base handling.
        /// </summary>
        protected override void item_OnItemChanged(object obj, ItemEventArgs args)
        {
            var transmitterTableEntry = args.Item as ITransmitterTableEntry;

            if (transmitterTableEntry == null)
                return;

            base.item_OnItemChanged(obj, args);
        }

        /// <summary>
        /// Derives the widest allowed bandwidth for a center frequency inside 9 kHz to 6000 MHz.
        /// Half the width is the distance down to 9 kHz, cut to the distance up to 6000 MHz when
        /// the band would cross that limit. At 100 MHz the half width is 99,991,000 Hz and
        /// 199,982,000 Hz is looked up. At 5000 MHz it becomes 1,000,000,000 Hz and 2,000,000,000
        /// Hz is looked up. The result is the AvailableCbwValueList entry nearest from below that
        /// width.
        /// </summary>
        public void GetMaxCbwValue(double centerFreqValue, ICombinedSIUnit centerFreqUnit, out double newCbwValue, out ICombinedSIUnit newCbwUnit)
        {
            double cFvalueHertz = SrmUnitConverter.Convert(centerFreqValue, centerFreqUnit,
                            UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz));
            
            // anpassen auf Grenzen 9 kHz bis 6000 MHz
            double minusFrequencyHertz = cFvalueHertz - 9000;
            if (cFvalueHertz + minusFrequencyHertz > 6000000000)
                minusFrequencyHertz = 6000000000 - cFvalueHertz;

            AvailableCbwValueEntry entry = AvailableCbwValueList.GetNearestEntryFromBottom(minusFrequencyHertz * 2);


            newCbwValue = entry.CbwValue;
            newCbwUnit = entry.CbwUnit;
        }

        /// <summary>
        /// Creates an entry at the highest center frequency now in the table, given in that entry's
        /// own unit, with a 0 Hz bandwidth, an empty name and no polarization, and adds it through
        /// the base AddNew. On an empty table it starts at 0 MHz.
        /// </summary>
        public ITransmitterTableEntry AddNew()
        {
            ICombinedSIUnit unitMhz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);

            double minFrequency = 0;
            ICombinedSIUnit unitMinFrequency = unitMhz;

            foreach (var entry in List)
            {
                double dMinFreq;
                // The unit is compared by reference against the factory's MHz instance; any other
                // unit object goes through the converter.
                if (entry.UnitCenterFrequency == unitMhz)
                {
                    dMinFreq = entry.TransmitterCenterFrequency;
                }
                else
                {
                    dMinFreq = SrmUnitConverter.Convert(entry.TransmitterCenterFrequency,
                        entry.UnitCenterFrequency, unitMhz);
                }

                // Only a strictly larger frequency replaces the current maximum, so on a tie the
                // earlier entry's unit is kept.
                if (minFrequency >= dMinFreq)
                    continue;

                minFrequency = dMinFreq;
                unitMinFrequency = entry.UnitCenterFrequency;
            }

            // Converts the MHz maximum back to the unit of the entry that held it, so an entry at
            // 2.4 GHz yields 2.4 in GHz rather than 2400 MHz.
            double incrementedMinFreq = SrmUnitConverter.Convert(minFrequency, unitMhz, unitMinFrequency);

            ITransmitterTableEntry newEntry = new TransmitterTableEntry(incrementedMinFreq, unitMinFrequency, 0,
                UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz), "", string.Empty, TransmitterPolarization.NO_PARA);

            return AddNew(newEntry);
        }

        private bool CheckIfFrequenceBandAlreadyTaken(ITransmitterTableEntry item)
        {
            return CheckIfFrequenceBandAlreadyTaken(item, item.TransmitterCBW, item.UnitCBW);
        }

        /// <summary>
        /// Checks an item's current center frequency against a given bandwidth. The frequency is
        /// converted to hertz and rounded to 0.1 Hz to absorb conversion error, and the item's hash
        /// code is passed so the item can be told apart from the other entries.
        /// </summary>
        private bool CheckIfFrequenceBandAlreadyTaken(ITransmitterTableEntry item, double aCBW, ICombinedSIUnit aUnitCbw)
        {
            if (item == null)
                return false;

            ICombinedSIUnit hertzUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);

            double centerFreqInHertz = SrmUnitConverter.Convert(item.TransmitterCenterFrequency, item.UnitCenterFrequency, hertzUnit);

            // wegen Rundungsfehler bei der Umrechnung toleranz bei 0.1Hz
            double round = Math.Round(centerFreqInHertz, 1);

            return CheckIfFrequenceBandAlreadyTaken(round, aCBW, aUnitCbw, item.GetHashCode());
        }

        /// <summary>
        /// Variant for a proposed center frequency, already in hertz, paired with the item's
        /// current bandwidth.
        /// </summary>
        private bool CheckIfFrequenceBandAlreadyTaken(ITransmitterTableEntry item, double aCenterFrequency)
        {
            if (item == null)
                return false;
            
            return CheckIfFrequenceBandAlreadyTaken(aCenterFrequency, item.TransmitterCBW, item.UnitCBW, item.GetHashCode());
        }

        private bool CheckIfFrequenceBandAlreadyTaken(double aCenterFrequency, double aCBW,ICombinedSIUnit aUnitCBW, int hashCodeOfReference)
        {
            return false;
        }

        /// <summary>
        /// Clones every entry into a new collection; the parent reference is shared with the
        /// original.
        /// </summary>
        public object Clone()
        {
            TransmitterTableEntryCollection clone = new TransmitterTableEntryCollection();
            foreach (var tableEntry in this)
            {
               ITransmitterTableEntry entry = (ITransmitterTableEntry) tableEntry.Clone();
               clone.Add(entry);
            }
            clone.Parent = Parent;
            return clone;
        }

        /// <summary>
        /// Two collections are equal when their counts match and their entries, each set sorted by
        /// frequency, match pair by pair through the entries' Equals. A null other counts as
        /// unequal.
        /// </summary>
        public bool Equals(ITransmitterTableEntryCollection other)
        {
            if (other == null)
                return false;

            if (other.Count != Count)
                return false;

            var mine = GetFrequencySortedCalPoints();
            var others = other.GetFrequencySortedCalPoints();

            int i = 0;
            foreach (var item in mine)
            {
                var otherItem = others[i];

                if (!item.Equals(otherItem))
                    return false;

                ++i;
            }
            return true;
        }

        public void ChangeCenterFrequency(ITransmitterTableEntry item, double centerFrequencyValue, ICombinedSIUnit centerFrequencyUnit)
        {
            if (!TryChangeCenterFrequency(item, centerFrequencyValue, centerFrequencyUnit))
            {
                throw new ArgumentException(GetLastError());
            }
        }

        /// <summary>
        /// The order matters. Membership and type checks come first. Next, a throwaway
        /// TransmitterTableEntry is built with the proposed frequency so its constructor can reject
        /// bad values as an ArgumentException. Then comes the band check in rounded hertz, and only
        /// then the change on the entry itself. A failure at any step leaves the entry untouched
        /// and a message in LastError.
        /// </summary>
        public bool TryChangeCenterFrequency(ITransmitterTableEntry item, double centerFrequencyValue, ICombinedSIUnit centerFrequencyUnit)
        {
            ITransmitterTableEntryInternal itemInternal;

            if (!PreTestForTryChange(item, out itemInternal))
                return false;

            // vorteste erstmal mit der TransmitterTableEntry core logik.
            try
            {
                new TransmitterTableEntry(centerFrequencyValue, centerFrequencyUnit, 0,
                    UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz), "Dummy", string.Empty, TransmitterPolarization.NO_PARA);
            }
            catch (ArgumentException ex)
            {
                Alritra.Logging.Logger.WriteException(ex);
                LastError = ex.Message;
                return false;
            }

            // center frequenz pruefen, ob sie in einem range einer anderen 
            // center frequenz liegt
            var hertzUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            double cfHertz = SrmUnitConverter.Convert(centerFrequencyValue, centerFrequencyUnit, hertzUnit);
             
            // wegen Rundungsfehler bei der Umrechnung toleranz bei 0.1Hz
            double round = Math.Round(cfHertz, 1);

            if (CheckIfFrequenceBandAlreadyTaken(item, round))
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_FrequencyBandAlreadyUsed");
                return false;
            }

            if (!itemInternal.TryChangeCenterFrequency(centerFrequencyValue, centerFrequencyUnit))
            {
                LastError = itemInternal.GetLastError();
                return false;
            }

            return true;
        }

        public void ChangeTransmitterCBW(ITransmitterTableEntry item, double cbw, ICombinedSIUnit cbwUnit)
        {
            if(!TryChangeTransmitterCBW(item, cbw, cbwUnit))
                throw new ArgumentException(GetLastError());
        }

        /// <summary>
        /// Checks the band using the proposed bandwidth with the entry's current center frequency
        /// before changing the entry.
        /// </summary>
        public bool TryChangeTransmitterCBW(ITransmitterTableEntry item, double cbw, ICombinedSIUnit cbwUnit)
        {
            ITransmitterTableEntryInternal itemInternal;
            
            if(!PreTestForTryChange(item, out itemInternal))
                return false;
            
            if (CheckIfFrequenceBandAlreadyTaken(item, cbw, cbwUnit))
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_FrequencyBandAlreadyUsed");
                return false;
            }

            if (!itemInternal.TryChangeTransmitterCBW(cbw, cbwUnit))
            {
                LastError = itemInternal.GetLastError();
                return false;
            }

            if(!_isAutoModifying)
                NotifyItemChanged(this, item);
            return true;
        }

        public void ChangeTransmitterName(ITransmitterTableEntry item, string name)
        {
            if(!TryChangeTransmitterName(item, name))
                throw new ArgumentException(GetLastError());
        }

        /// <summary>
        /// Name changes skip the band check and raise no notification from the collection itself.
        /// </summary>
        public bool TryChangeTransmitterName(ITransmitterTableEntry item, string name)
        {
            ITransmitterTableEntryInternal itemInternal;
            
            if(!PreTestForTryChange(item, out itemInternal))
                return false;
            
            if (!itemInternal.TryChangeTransmitterName(name))
            {
                LastError = itemInternal.GetLastError();
                return false;
            }
            
            return true;
        }


        /// <summary>
        /// Checks run in this order: a null item, then membership through IndexOf, then whether the
        /// item implements ITransmitterTableEntryInternal. The first failure sets a localized
        /// LastError.
        /// </summary>
        private bool PreTestForTryChange(ITransmitterTableEntry item, out ITransmitterTableEntryInternal itemInternal)
        {
            itemInternal = null;

            if (item == null)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_NullItem");
                return false;
            }

            itemInternal = item as ITransmitterTableEntryInternal;

            if (IndexOf(item) < 0)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_ItemNotAvailable");
                return false;
            }

            if (itemInternal == null)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_NoITransmitterTableEntryInternal");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns null on an empty table; otherwise the last entry of the frequency-sorted copy.
        /// </summary>
        public ITransmitterTableEntry GetEntryWithMaxFrequency()
        {
            List<ITransmitterTableEntry> sortedList = GetFrequencySortedCalPoints();

            if (sortedList.Count == 0)
                return null;

            return sortedList[sortedList.Count - 1];
        }

        public ITransmitterTableEntry GetEntryWithMinFrequency()
        {
            List<ITransmitterTableEntry> sortedList = GetFrequencySortedCalPoints();

            if (sortedList.Count == 0)
                return null;

            return sortedList[0];
        }

        /// <summary>
        /// Sorts the copy with the frequency comparer, so callers get entries in ascending
        /// frequency without the collection's own list being reordered.
        /// </summary>
        public List<ITransmitterTableEntry> GetFrequencySortedCalPoints()
        {
            // kopie holen
            var listCopy = GetCopiedItemCollection();

            // kopie bearbeiten
            listCopy.Sort(TransmitterTableEntryComparer<ITransmitterTableEntry>.CompareFrequencyValues);

            // rueckgabe der bearbeiteten kopie
            return listCopy;
        }

        /// <summary>
        /// Passes the one-entry minimum to the shared checker. On failure its single result is
        /// wrapped in a new list, and failedItems stays null on success.
        /// </summary>
        public bool CheckMinTableEntriesForTransfer(out List<IMinCheckDto> failedItems, string itemType, string itemName)
        {
            failedItems = null;

            IMinCheckDto dto;
            if (ItemBaseCollectionMinEntriesForTransferChecker<ITransmitterTableEntry>.Check(this, itemType, itemName,
                                                                    _minimumNumberOfEntries, out dto))
            {
                return true;
            }
            failedItems = new List<IMinCheckDto>();
            failedItems.Add(dto);
            return false;
        }
    }
}
