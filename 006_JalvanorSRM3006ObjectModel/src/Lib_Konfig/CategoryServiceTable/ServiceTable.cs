/*
 * Models a named service table: a validated long and short name plus a collection of service
 * entries, whose item-changed events it raises again as changes of the table itself. The Services
 * setter moves the event subscription from the old collection to the new one, so every replacement
 * keeps forwarding working, including those in the constructor and in Clone. Short-name edits go
 * through TrySetShortName, which leaves a localized message in LastError on failure, and the
 * ShortName setter turns that message into an ArgumentException. Transfer checks and the type name
 * are delegated to the entry collection and to localized resource IDs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable
{
    [Serializable]
    public class ServiceTable : ItemLongNameBase, IServiceTable
    {
        #region public members

        /// <summary>
        /// Backing field that only TrySetShortName writes, and only after validation.
        /// </summary>
        private string _shortName = String.Empty;

        /// <summary>
        /// Backing field for Services; replace it only through the property, so that the event
        /// subscriptions follow the collection.
        /// </summary>
        private IServiceTableEntryCollection _services;

        #region ctors

        /// <summary>
        /// The default constructor gives both the long name and the short name the value "New
        /// Service", which has 11 characters and so fits the 15-character short-name limit.
        /// </summary>
        public ServiceTable()
            : this("New Service")
        { }

        public ServiceTable(string longname)
            : base(longname)
        {
            ShortName = "New Service";
            // Assigned through the property so that the table subscribes to the new collection's
            // item-changed events; the old value is null here and is skipped.
            Services = new ServiceTableEntryCollection();
        }

        #endregion

        #region IServiceTable

        public string ShortName
        {
            get
            {
                return _shortName;
            }
            set
            {
                if (!TrySetShortName(value))
                {
                    throw new ArgumentException(GetLastError());
                }
            }
        }

        /// <summary>
        /// The entry count is cast to short, so it is meaningful only while the collection holds at
        /// most 32767 entries.
        /// </summary>
        public short NumberServices
        {
            get
            {
                return (short)Services.Count;
            }
        }

        public IServiceTableEntryCollection Services
        {
            get
            {
                return _services;
            }
            set
            {
                // Unsubscribe from the outgoing collection before the swap; otherwise its later
                // changes would still be reported as changes of this table. Both helpers ignore
                // null.
                DeRegisterForCalibrationTableEvents(Services);
                _services = value;
                RegisterForCalibrationTableEvents(Services);
                // Replacing the whole collection counts as a change of this table.
                NotifyItemChanged(this, new ItemEventArgs(this));
            }
        }
        #endregion

        #region ItemLongNameBase implementation
        /// <summary>
        /// Override that sets the long-name character limit for service tables to 35.
        /// </summary>
        public override int MaxCharsForLongName
        {
            get
            {
                return 35;
            }
        }

        /// <summary>
        /// Register for events from the collection of service table entries.
        /// </summary>
        /// <param name="collection">The collection, where the events are registered for.</param>
        private void RegisterForCalibrationTableEvents(IServiceTableEntryCollection collection)
        {
            if (collection == null)
            {
                return;
            }
            collection.OnItemChanged += calibrationCollection_OnItemChanged;
        }

        /// <summary>
        /// Unregister for events from the collection of service table entries.
        /// </summary>
        /// <param name="collection">The collection, where the events are registered for.</param>
        private void DeRegisterForCalibrationTableEvents(IServiceTableEntryCollection collection)
        {
            if (collection == null)
            {
                return;
            }
            collection.OnItemChanged -= calibrationCollection_OnItemChanged;
        }

        /// <summary>
        /// Forwards a change in an entry: the original sender is kept, but the event arguments name
        /// this table as the changed item.
        /// </summary>
        private void calibrationCollection_OnItemChanged(object obj, ItemEventArgs args)
        {
            NotifyItemChanged(obj, new ItemEventArgs(this));
        }

        /// <summary>
        /// Builds a new table, sets IsDataValid, copies both names, clones the entry collection and
        /// shares the same Parent reference. The long name is set through
        /// IItemLongNameBaseInternal, and if the new instance does not implement it a plain
        /// Exception is thrown.
        /// </summary>
        public object Clone()
        {
            IServiceTable aServiceTable = new ServiceTable();
            aServiceTable.IsDataValid = true;
            var aItemLongnameInternal = aServiceTable as IItemLongNameBaseInternal;
            if (aItemLongnameInternal == null)
            {
                throw new Exception("No ItemLongnameBaseInternal");
            }
            aItemLongnameInternal.LongName = LongName;
            aServiceTable.ShortName = ShortName;
            aServiceTable.Services = (IServiceTableEntryCollection)Services.Clone();
            aServiceTable.Parent = Parent;
            return aServiceTable;
        }

        /// <summary>
        /// Compares the short name, the long name and the entry collections' Equals, but not Parent
        /// or IsDataValid; other must not be null.
        /// </summary>
        public bool Equals(IServiceTable other)
        {
            if (other.ShortName != ShortName)
            {
                return false;
            }
            if (other.LongName != LongName)
            {
                return false;
            }
            if (!other.Services.Equals(Services))
            {
                return false;
            }
            return true;
        }

        #endregion
        #endregion
        #region short name

        public int MaxCharsForShortname
        {
            get { return 15; }
        }

        /// <summary>
        /// Versucht ShortName zu setzen
        /// Wenn ein Validierungsfehler vorliegt: return false, lese Fehler mittels GetLastError
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool TrySetShortName(string value)
        {
            // If the value equals the current one, report success without raising a change
            // notification.
            if (value == _shortName)
            {
                // Soll OK liefern, wenn gleich, nichts tun
                return true;
            }
            // The value must not be null, since its Length is read here. For example, a
            // 16-character name exceeds the limit of 15, and LastError gets the localized message
            // formatted with 15.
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
            // The field is set and a change raised only after both checks pass.
            _shortName = value;
            NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }

        #endregion

        #region Implement the ICheckMinTableEntriesForTransfer interface

        /// <summary>
        /// Check if the items of the ServiceTableEntryCollection can be transfered to the instrument
        /// </summary>
        /// <param name="failedItems">
        /// If the check was not successful this list could contain dtos which are not allowed to be transfered to the instrument.
        /// </param>
        public bool CheckMinTableEntriesForTransfer(out List<IMinCheckDto> failedItems)
        {
            // Delegates to the entry collection, passing a localized type label and this table's
            // long name so that failed items can say where they came from.
            return Services.CheckMinTableEntriesForTransfer(out failedItems, LanguagePicker.Instance.GetValueForID("ID_MinCheckTypeServiceTableEntryCollection"), LongName);
        }
        #endregion

        #region Implement the IGetTypeName interface

        /// <summary>
        /// Get the type name of this object.
        /// </summary>
        public string GetTypeName()
        {
            return LanguagePicker.Instance.GetValueForID("ID_TypeServiceTable");
        }
        #endregion
    }
}
