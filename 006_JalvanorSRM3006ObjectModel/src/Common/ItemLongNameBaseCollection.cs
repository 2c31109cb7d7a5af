/*
 * Keeps long names unique within a collection of items. When an added item's name already appears,
 * the item is renamed first, through the item's own TryRenameItem because it is not yet a member.
 * It is then handed to the base add, which does the null and capacity checks. Member items are
 * renamed through the explicit IItemLongNameBaseCollectionInternal members, which refuse a name
 * held by another member and then apply the item's own length and character rules. Name lookups
 * rebuild the list of names from the current items on every call.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Common
{
    [Serializable]
    /// <summary>
    /// Wrapper for a List like collection.
    /// It adds maximum capacity feature, add event and change event (also the items event).
    /// Adding and remove is not allowed with wrong types.
    /// It solves the longname problem and change the longname if collision occurs.
    /// </summary>
    public abstract class ItemLongNameBaseCollection<T> : LibraryBaseCategoryCollection<T>, IItemLongNameBaseCollectionInternal<T>
        where T : IItemLongNameBase
    {
        #region overrides
        public override bool TryAdd(T item)
        {
            //rename longname if it is not unique
            if (CollectionContainsLongname(item.LongName) >= 0)
            {
                string longname = GetUniqueLongName(item);

                //exception should not be thrown here, must be an internal call
                IItemLongNameBaseInternal internalItem = item as IItemLongNameBaseInternal;

                if (internalItem == null)
                {
                    throw new Exception("No ItemLongnameBaseInternal");
                }
                // The bool result is not used, so the add goes on whatever the rename returns.
                internalItem.TryRenameItem(longname); 
            }

            return base.TryAdd(item);
        }

        protected override T AddNew(T t)
        {
            string longname = GetUniqueLongName(t);
            //exception should not be thrown here, must be an internal call
            IItemLongNameBaseInternal internalItem = t as IItemLongNameBaseInternal;

            if (internalItem == null)
            {
                throw new Exception("No ItemLongnameBaseInternal");
            }

            // Unlike the TryAdd path, this setter throws ArgumentException if the item rejects the
            // generated name. base.AddNew then calls the virtual Add, which reaches this class's
            // TryAdd again. The name is unique by then, so no second rename happens.
            internalItem.LongName = longname;

            return base.AddNew(t);
        }
        #endregion

        public void test()
        {
        }

        #region helper
        /// <summary>
        /// Example: the members are "Ant" and "Ant(1)" and the new item is "Ant". "Ant" is taken,
        /// i=1 gives "Ant(1)", which is also taken, and i=2 gives "Ant(2)", which is returned. Each
        /// proposal is built from the item's current name, so suffixes never pile up.
        /// </summary>
        private string GetUniqueLongName(T item)
        {
            string longname = item.LongName;

            if (CollectionContainsLongname(longname) < 0)
            {
                //no collission. Nothing todo
                return longname;
            }

            int i = 1;
            string proposal = longname;

            // The name list is taken once, before the loop. The item being placed is not yet a
            // member, so its own name is not in the list.
            List<string> list = GetLongnameList();

            while (list.Contains(proposal))
            {
                proposal = CreateUniqeName(item, i);
                i++;
            }

            return proposal;
        }

        /// <summary>
        /// Checks, if the Collection contains the Longname.
        /// Returns -1 if not contained
        /// </summary>
        /// <param name="longname"></param>
        /// <returns></returns>
        public int CollectionContainsLongname(string longname)
        {
            // The comparison is ordinal and case-sensitive. The list follows enumeration order, so
            // the returned value is also the position of the matching item.
            List<string> list = GetLongnameList();
            int value = list.IndexOf(longname);

            return value;
        }

        protected List<string> GetLongnameList()
        {
            List<string> list = new List<string>();

            foreach (T item in this)
            {
                list.Add(item.LongName);
            }

            return list;
        }

        /// <summary>
        /// Returns the name with "(index)" appended, cut so the total fits MaxCharsForLongName.
        /// With 35 allowed and "(1)" taking 3 characters, a 35-character name keeps its first 32
        /// characters.
        /// </summary>
        private string CreateUniqeName(T item, int index)
        {
            ItemLongNameBase ilnb = item as ItemLongNameBase;
            
            if(ilnb == null)
                return string.Empty;
            
            string indexExt = "(" + index.ToString() + ")";
            string longname =  ilnb.LongName;

            //shorten string and add index
            int maxIndex = ilnb.MaxCharsForLongName - indexExt.Length;

            if (longname.Length > maxIndex)
            {
                longname = longname.Substring(0, maxIndex);
            }

            return longname + indexExt;
        }
        #endregion

        #region IItemLongNameBaseCollectionInternal
        /// <summary>
        /// Throwing form of TryRenameItem; the ArgumentException carries the collection's
        /// LastError.
        /// </summary>
        void IItemLongNameBaseCollectionInternal<T>.RenameItem(T item, string longname)
        {
            IItemLongNameBaseCollectionInternal<T> collection = this as IItemLongNameBaseCollectionInternal<T>;
            
            if (collection == null)
            {
                throw new Exception("No IItemLongNameBaseCollectionInternal");
            }

            if (!collection.TryRenameItem(item, longname))
            {
                throw new ArgumentException(this.GetLastError());
            }
        }

        bool IItemLongNameBaseCollectionInternal<T>.TryRenameItem(T item, string longname)
        {
            IItemLongNameBaseInternal itemInternal;

            if (!PreTestForTryChange(item, out itemInternal))
            {
                return false;
            }

            // Members equal to the renamed item are skipped, so keeping its current name is not
            // reported as a clash. Any other member with exactly this name stops the rename with
            // ID_LongnameYetExists.
            foreach (T obj in this)
            {
                if (!obj.Equals(item))
                {
                    if (obj.LongName == longname)
                    {
                        LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_LongnameYetExists"), longname);                       
                        return false;
                    }
                }
            }

            // The item applies its own length and character rules. Its error is copied so that
            // callers can read it from the collection.
            if (!itemInternal.TryRenameItem(longname))
            {
                LastError = itemInternal.GetLastError();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks, in this order, for a null item, for membership, and for the internal interface.
        /// The out value is meaningful only when true is returned.
        /// </summary>
        private bool PreTestForTryChange(T item, out IItemLongNameBaseInternal itemInternal)
        {
            itemInternal = null;
            
            if (item == null)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_NullItem");
                return false;
            }
            itemInternal = item as IItemLongNameBaseInternal;

            if (this.IndexOf(item) < 0)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_ItemNotAvailable");
                return false;
            }

            if (itemInternal == null)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_NoIItemLongNameBaseInternal");
                return false;
            }

            return true;
        }        
        #endregion
    }
}
