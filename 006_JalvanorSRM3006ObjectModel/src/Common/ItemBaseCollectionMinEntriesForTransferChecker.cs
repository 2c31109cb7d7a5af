using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Common
{
    internal class ItemBaseCollectionMinEntriesForTransferChecker<T> where  T : IItemBase
    {
        /// <summary>
        /// Check whether minimum number of element is present in collection
        /// </summary>
        /// <returns>
        /// true: Minimum number of element is present
        /// false: Fewer elements are present Or parameter coll (collection) is null
        /// </returns>
        internal static bool Check(IItemBaseCollection<T> coll, string itemType, string longname, int numberMinElements, out IMinCheckDto dto)
        {
            // dto stays null when coll is null or the minimum is met; it is filled only when coll
            // is present but too short.
            dto = null;
            if (coll == null)
            {
                return false;
            }
            // The minimum is inclusive, so 3 entries with numberMinElements 3 pass; a minimum of 0
            // or less passes even an empty collection.
            if (coll.Count >= numberMinElements) 
            {
                return true;
            }
            dto = new MinCheckDto(itemType, longname, coll.Count, numberMinElements);
            return false;
        }
        

        /// <returns>
        /// true: No error found
        /// false: At least one item in the collection failed its check
        /// </returns>
        internal static bool CheckItemsInCollection(IItemBaseCollection<T> coll, out List<IMinCheckDto> failedItems)
        {
            // failedItems stays null when nothing fails, so callers must check for null rather
            // than an empty list.
            failedItems = null;

            bool success = true;
            ICheckMinTableEntriesForTransfer entry;
            // Items not implementing ICheckMinTableEntriesForTransfer are skipped and count as
            // passing; a null coll throws here.
            foreach (IItemBase item in coll)
            {
                entry = item as ICheckMinTableEntriesForTransfer;
                if (entry != null)
                {
                    List<IMinCheckDto> currentFailedItems;
                    if (entry.CheckMinTableEntriesForTransfer(out currentFailedItems) == false)
                    {
                        // Keeps looping after the first failure so the failures of all items are
                        // gathered in one list.
                        success = false;
                        if (failedItems == null)
                        {
                            failedItems = new List<IMinCheckDto>();
                        }
                        failedItems.AddRange(currentFailedItems);
                    }
                }
            }
            return success;
        }
    }
}
