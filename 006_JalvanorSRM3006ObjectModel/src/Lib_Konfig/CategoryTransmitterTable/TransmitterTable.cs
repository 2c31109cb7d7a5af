/*
 * Describes a transmitter table: a long name of at most 35 characters, a validated short name of
 * at most 15, and a collection of transmitter entries. The table subscribes to the collection's
 * OnItemChanged and raises its own change notification for each event. Replacing the collection
 * moves that subscription to the new one. Clone, Equals and the minimum-entry check before
 * transfer all work through the collection.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable
{
    [Serializable]
    public class TransmitterTable : ItemLongNameBase, ITransmitterTable, ICheckMinTableEntriesForTransfer
    {
        /// <summary>
        /// Assigned only through the Transmitters setter, which keeps the event subscription on
        /// whichever collection is current.
        /// </summary>
        private ITransmitterTableEntryCollection _transmitters;

        public TransmitterTable()
            : this("New Transmitter")
        {
        }

        #region Constructors

        private string _shortName = string.Empty;

        public TransmitterTable(string longname)
            : base(longname)
        {
            // Goes through the validating setter; "New Transmitter" is exactly 15 characters, the
            // short-name limit.
            ShortName = "New Transmitter";
            // The setter subscribes to the new collection's events.
            Transmitters = new TransmitterTableEntryCollection();
        }

        #endregion

        #region Implementation of ITransmitterTable

        public string ShortName
        {
            get
            {
                return _shortName;
            }
            set
            {
                // Turns a failed validation into an ArgumentException carrying LastError.
                if (!TrySetShortName(value))
                {
                   throw new ArgumentException(GetLastError());
                }
            }
        }

        public short NumberTransmitters
        {
            get
            {
                return (short)Transmitters.Count;
            }
        }

        public ITransmitterTableEntryCollection Transmitters
        {
            get
            {
                return _transmitters;
            }
            set
            {
                // Unsubscribing from the old collection first stops it from still raising change
                // notifications through this table. On the first assignment the field is null and
                // the helper returns early. A change notification is raised on every assignment,
                // even of the same collection.
                DeRegisterForCalibrationTableEvents(Transmitters);
                _transmitters = value;
                RegisterForCalibrationTableEvents(Transmitters);
                NotifyItemChanged(this, new ItemEventArgs(this));
            }
        }

        #endregion

        #region Implementation of ItemLongNameBase
        public override int MaxCharsForLongName
        {
            get { return 35; }
        }
        #endregion

        #region CollectionChanged handling
        private void RegisterForCalibrationTableEvents(ITransmitterTableEntryCollection collection)
        {
            if (collection == null) return;
            collection.OnItemChanged += calibrationCollection_OnItemChanged;
        }

        private void DeRegisterForCalibrationTableEvents(ITransmitterTableEntryCollection collection)
        {
            if (collection == null) return;
            collection.OnItemChanged -= calibrationCollection_OnItemChanged;
        }

        /// <summary>
        /// Keeps the original sender but puts this table into the event arguments.
        /// </summary>
        private void calibrationCollection_OnItemChanged(object obj, ItemEventArgs args)
        {
            NotifyItemChanged(obj, new ItemEventArgs(this));
        }
        #endregion

        #region Comparision

        /// <summary>
        /// Builds a default table and overwrites its fields. LongName is set through the internal
        /// interface, and the method throws if the cast fails. The cloned collection goes through
        /// the setter, so the copy subscribes to its own collection; Parent is shared, not cloned.
        /// </summary>
        public object Clone()
        {
            ITransmitterTable copy = new TransmitterTable();
            copy.IsDataValid = true;
            IItemLongNameBaseInternal internalCopy = copy as IItemLongNameBaseInternal;
            if (internalCopy == null) throw new Exception("No ItemLongnameBaseInternal");
            internalCopy.LongName = LongName;
            copy.ShortName = ShortName;
            copy.Transmitters = (ITransmitterTableEntryCollection) Transmitters.Clone();
            copy.Parent = Parent;
            return copy;
        }

        /// <summary>
        /// Equal when the short name, the long name and the collection, compared through its own
        /// Equals, all match.
        /// </summary>
        public bool Equals(ITransmitterTable other)
        {
            if (other.ShortName != ShortName) return false;
            if (other.LongName != LongName) return false;
            if (!other.Transmitters.Equals(Transmitters)) return false;
            return true;
        }
        #endregion

        #region Shortname

        public int MaxCharsForShortname
        {
            get
            {
                return 15;
                
            }
        }

        /// <summary>
        /// Setting the current value returns true at once without raising a change event. Otherwise
        /// the length limit and the character check must both pass before the name is stored and a
        /// notification is raised.
        /// </summary>
        public bool TrySetShortName(string value)
        {
            if (value == _shortName)
            {
                return true;
            }
            if (value.Length > MaxCharsForShortname)
            {
                LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"), MaxCharsForShortname);
                return false;
            }

            if (!InvalidCharacterChecker.CheckStringForInvalidCharacters(value))
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            _shortName = value;
            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }
        #endregion


        /// <summary>
        /// Passes a localized type label and this table's LongName so that a failure report names
        /// the table.
        /// </summary>
        public bool CheckMinTableEntriesForTransfer(out List<IMinCheckDto> failedItems)
        {
            return Transmitters.CheckMinTableEntriesForTransfer(out failedItems, LanguagePicker.Instance.GetValueForID("ID_MinCheckTypeTransmitterTableEntryCollection"), LongName);
        }

        public string GetTypeName()
        {
            return LanguagePicker.Instance.GetValueForID("ID_TypeTransmitterTable");
        }
    }
}
