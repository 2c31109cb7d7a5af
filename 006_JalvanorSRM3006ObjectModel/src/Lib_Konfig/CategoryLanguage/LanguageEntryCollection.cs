using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage
{
    /// <summary>
    /// Implementation of <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces.ILanguageEntryCollection"/> 
    /// </summary>
    [Serializable]
    public class LanguageEntryCollection: Common.ItemBaseWithRemoveCollection<ILanguageEntry>, ILanguageEntryCollection
    {
        #region ILanguageEntryCollection Interface
        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces.ILanguageEntryCollection"/> 
        /// </summary>
        /// <param name="item">Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces.ILanguageEntryCollection"/> </param>
        /// <returns>Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces.ILanguageEntryCollection"/>  </returns>
        public override bool TryAdd(ILanguageEntry item)
        {
            // Another entry with the same UniqueId makes the add fail. The item itself is not
            // counted, so re-adding an entry that is already present is still passed to the base
            // class.
            bool _foundDoubleIdInList = CheckIfItemYetExistInList(item);

            if (_foundDoubleIdInList)
            {
                return false;
            }

            return base.TryAdd(item);
        }

        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces.ILanguageEntryCollection"/> 
        /// </summary>
        /// <returns>Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces.ILanguageEntryCollection"/> </returns>
        public ILanguageEntry AddNew()
        {
            // The generated entry always gets an ID that no other entry in the list holds, so the
            // AddNew overload receives an entry that cannot clash.
            ILanguageEntry languageEntry = CreateNewUniqueLanguageEntry();
            return AddNew(languageEntry);
        }

        /// <summary>
        /// Create a unique <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces.ILanguageEntry"/> 
        /// </summary>
        /// <returns>the unique <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces.ILanguageEntry"/> </returns>
        private ILanguageEntry CreateNewUniqueLanguageEntry()
        {
            // The search starts at "ID_0" and counts up until it finds a free ID. With "ID_0" and
            // "ID_1" taken, the new entry gets "ID_2".
            int index=0;
            string newId = CreateID(index);
            ILanguageEntry languageEntry = new LanguageEntry(newId, string.Empty);
            // The cast must succeed, because the loop below renames the entry through the internal
            // interface; the public interface offers no way to set the ID.
            ILanguageEntryInternal languageEntryInternal = languageEntry as ILanguageEntryInternal;

            if (languageEntryInternal == null) 
            {
                throw new Exception("No ILanguageEntryInternal");
            }
            
            // The new entry is not in the list yet, so its hash differs from every listed entry
            // and only an ID clash keeps the loop going. Each pass scans the whole list.
            while (CheckIfItemYetExistInList(languageEntry))
            {
                index++;
                languageEntryInternal.UniqueId = CreateID(index);
            }
            return languageEntry;
        }
        /// <summary>
        /// Create an ID from the given index
        /// </summary>
        private string CreateID(int index)
        {
            string id = "ID_";            
            return id + index;
        }

        /// <summary>
        /// Check if the item is a double entry. This means that comparing the elements is not the same 
        /// but the most important value (id) is the same.
        /// </summary>
        /// <param name="item">Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces.ILanguageEntryCollection"/> </param>
        /// <returns>
        /// True if a item is in this list and the id is the same.
        /// False it  not</returns>
        private bool CheckIfItemYetExistInList(ILanguageEntry item)
        {
            // A null item never counts as a duplicate, so TryAdd passes null on to the base class.
            if (item == null)
            {
                return false;
            }

            foreach (ILanguageEntry value in List)
            {
                // Hash codes tell the item apart from the listed entry. The item must not be
                // rejected as a duplicate of itself when it is already in the list. Two distinct
                // entries that happen to share a hash code are treated as the same item, and their
                // shared ID is not reported.
                bool notSameItem = value.GetHashCode() != item.GetHashCode();
                bool sameId = item.UniqueId == value.UniqueId;
                if (notSameItem && sameId)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces.ILanguageEntryCollection"/> 
        /// </summary>
        /// <returns>Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces.ILanguageEntryCollection"/> </returns>
        public object Clone()
        {
            // Each entry is cloned and the copies go into a new collection. Changing a cloned
            // entry therefore leaves the source entries untouched, while Parent is shared with the
            // source.
            LanguageEntryCollection clone = new LanguageEntryCollection();
            foreach (object item in this)
            {
                ILanguageEntry cloneItem = (ILanguageEntry)((ILanguageEntry)item).Clone();
                clone.Add(cloneItem);
            }

            clone.Parent = this.Parent;

            return clone;
        }

        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces.ILanguageEntryCollection"/> 
        /// </summary>
        /// <param name="item">Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces.ILanguageEntryCollection"/> </param>
        /// <param name="id">Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces.ILanguageEntryCollection"/> </param>
        /// <param name="languageString">Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces.ILanguageEntryCollection"/> </param>
        public void ChangeLanguageEntry(ILanguageEntry item, string id, string languageString)
        {
            // This is the throwing form of TryChangeLanguageEntry, and the exception text is the
            // localized error it left behind.
            if (!TryChangeLanguageEntry(item, id, languageString))
            {
                throw new ArgumentException(GetLastError());
            }
        }

        /// <summary>
        /// Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces.ILanguageEntryCollection"/> 
        /// </summary>
        /// <param name="item">Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces.ILanguageEntryCollection"/> </param>
        /// <param name="id">Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces.ILanguageEntryCollection"/> </param>
        /// <param name="languageString">Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces.ILanguageEntryCollection"/> </param>
        /// <returns>Description see <see cref="Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces.ILanguageEntryCollection"/>  </returns>
        public bool TryChangeLanguageEntry(ILanguageEntry item, string id, string languageString)
        {
            ILanguageEntryInternal savedItem;
            if (!PreTestForTryChange(item, out savedItem))
            {
                return false;
            }

            try
            {
                // Keeping the current ID needs no duplicate check. Otherwise the new ID is tested
                // on a temporary entry, because that entry is not in the list and so any listed
                // entry holding the ID counts as a clash, including one with a different hash.
                if (savedItem.UniqueId != id)
                {
                    //No need for testing ids when they are the same
                    ILanguageEntry testNewItem = new LanguageEntry(id, languageString);

                    if (CheckIfItemYetExistInList(testNewItem))
                    {
                        LastError = LanguagePicker.Instance.GetValueForID("ID_IDYetExists");
                        return false;
                    }
                }
            }
            catch(ArgumentException e)
            {
                // The LanguageEntry constructor may reject id or languageString with an
                // ArgumentException. Its message is kept as LastError, and the item is left
                // unchanged.
                Alritra.Logging.Logger.WriteException(e);
                LastError = e.Message;
                return false;
            }

            // The ID is set before the text. If the text is then rejected, the item keeps the new
            // ID and still reports false.
            if (!savedItem.TryChangeUniqueId(id))
            {
                LastError = savedItem.GetLastError();
                return false;
            }

            if (!savedItem.TryChangeLanguageEntry(languageString))
            {
                LastError = savedItem.GetLastError();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Do a common base testing who is needed for the internal entry
        /// eg. if the item is valid or has a valid interface itemInternal
        /// </summary>
        /// <param name="item">The item to test for changes</param>
        /// <param name="itemInternal">The itemInternal who is needed later for filling out.</param>
        /// <returns>True on success</returns>
        private bool PreTestForTryChange(ILanguageEntry item, out ILanguageEntryInternal itemInternal)
        {
            itemInternal = null;

            if (item == null)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_NullItem");
                return false;
            }

            // The internal interface is taken here but checked only after the membership test, so
            // "not in list" is reported before "no internal interface".
            itemInternal = item as ILanguageEntryInternal;

            if (IndexOf(item)<0)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_ItemNotAvailable");
                return false;
            }

            if (itemInternal == null)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_NoILanguageEntryInternal");
                return false;
            }

            return true;
        }
        #endregion
    }
}
