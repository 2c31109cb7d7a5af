using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Common
{
    [Serializable]
    /// <summary>
    /// Wrapper for a List like collection whose items may be removed from outside.
    /// Every removal unhooks the item's events, clears its Parent and raises the remove and
    /// change notifications.
    /// </summary>
    public class ItemBaseWithRemoveCollection<T> : ItemBaseCollection<T>, IItemBaseWithRemoveCollection<T>
        where T : IItemBase
    {
        #region IItemBaseWithRemoveCollection Members

        /// <summary>
        /// Removes the given item from the collection. Never call this method in an itertor like foreach.
        /// </summary>
        /// <param name="item">The item.</param>
        public new virtual void RemoveTzm(T item)
        {
            base.RemoveTzm(item);
        }

        /// <summary>
        /// Removes the given item from the collection. Never call this method in an itertor like foreach.
        /// </summary>
        /// <param name="item">The item.</param>
        public new virtual void Remove(T item)
        {
            RemoveTzm(item);
        }

        /// <summary>
        /// Removes the item at the given index.
        /// </summary>
        /// <param name="index">The index.</param>
        public virtual void RemoveAt(int index)
        {
            base.RemoveTzm(List[index]);
        }

        /// <summary>
        /// Clears the collection. Never call this method in an itertor like foreach.
        /// </summary>
        public virtual void ClearTzm()
        {
            Clear();
        }

        /// <summary>
        /// Clears the collection: every item is unhooked and loses its Parent, then the clear
        /// notification is raised.
        /// </summary>
        public virtual void Clear()
        {
            foreach (T item in List)
            {
                UnregisterEvents(item);
                item.Parent = null;
            }
            List.Clear();

            NotifyItemCollectionCleared(this);
            NotifyItemChanged(this, null);
        }

        #endregion
    }
}
