/*
 * Base contract for model items: a settable parent reference and a change event carrying item
 * event args.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Common.Interfaces
{
    [Serializable]
    public delegate void ItemChangedEventHandler(object obj, ItemEventArgs args);

    public interface IItemBase
    {
        object Parent { get; set; }
        event ItemChangedEventHandler OnItemChanged;
    }
}
