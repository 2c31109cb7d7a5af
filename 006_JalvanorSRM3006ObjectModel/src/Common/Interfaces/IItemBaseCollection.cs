using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Common.Interfaces
{
    /// <summary>
    /// Shared collection contract with index and try-style adding, change events, a capacity limit
    /// and error reporting through GetLastError.
    /// </summary>
    public interface IItemBaseCollection<T> : ITryParsePattern, IMaxCapacity where T : IItemBase
    {
        /// <summary>
        ///     Gets and sets the data context object.
        /// </summary>
        object Parent { get; set; }

        /// <summary>
        ///     Is called when item inside collection has been changed.
        /// </summary>
        event ItemChangedEventHandler OnItemChanged;

        /// <summary>
        ///     Adds an item to the collection and returns the corresponding index.
        /// </summary>
        /// <param name="item"></param>
        /// <returns>index of the added item</returns>
        int Add(T item);

        /// <summary>
        ///     Adds an item to the collection and returns true in case no error occurred.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool TryAdd(T item);

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns></returns>
        IEnumerator<T> GetEnumerator();

        /// <summary>
        ///     Returns the element with the given index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        T this[int index] { get; }

        /// <summary>
        ///     Returns the index with the given item.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        int IndexOf(T item);

        /// <summary>
        ///     Gets the number of elements contained in the collection.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Returns a separate list, so changing it does not change the collection.
        /// </summary>
        List<T> GetCopiedItemCollection();

        #region Action Delegates

        /// <summary>
        ///     Occurs once when a new item has been added to the collection.
        /// </summary>
        event CollectionAddHandler<T> OnItemCollectionAdd;

        /// <summary>
        ///     Occurs once when an item has been removed from the collection.
        /// </summary>
        event CollectionRemoveHandler<T> OnItemCollectionRemove;

        /// <summary>
        /// Occurs once when collection has been cleared.
        /// </summary>
        event CollectionClearHandler<T> OnItemCollectionClear;

        #endregion
    }
}
