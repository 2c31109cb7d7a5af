/*
 * Declares generic handler signatures that item collections use for add, remove and clear events.
 * Add and remove pass item event args, while clear passes plain EventArgs.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Common.Interfaces
{
    /// <summary>
    /// Delegates that are used by any collections
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Serializable]
    public delegate void CollectionAddHandler<T>(IItemBaseCollection<T> collection, ItemEventArgs e) where T : IItemBase;
    [Serializable]
    public delegate void CollectionRemoveHandler<T>(IItemBaseCollection<T> collection, ItemEventArgs e) where T : IItemBase;
    [Serializable]
    public delegate void CollectionClearHandler<T>(IItemBaseCollection<T> collection, EventArgs e) where T : IItemBase;
}
