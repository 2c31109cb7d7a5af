/*
 * Lets an object report whether its tables hold enough entries for a transfer. Each failing item
 * is listed with its actual and minimum element counts.
 */
using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Common.Interfaces
{
    public interface ICheckMinTableEntriesForTransfer
    {
        bool CheckMinTableEntriesForTransfer(out List<IMinCheckDto> failedItems);
    }

    public interface IMinCheckDto
    {
        string ItemType { get; }
        string ItemName { get; }
        int NumberElements { get; }
        int MinNumberElements { get; }
    }

}
