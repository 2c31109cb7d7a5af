/*
 * Collection-level check that returns in failedItems the entries that fail, using the given item
 * type and name.
 */
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces
{
    public interface ICheckCollectionForMinTableEntries
    {
        bool CheckMinTableEntriesForTransfer(out List<IMinCheckDto> failedItems, string itemType, string itemName);
    }
}
