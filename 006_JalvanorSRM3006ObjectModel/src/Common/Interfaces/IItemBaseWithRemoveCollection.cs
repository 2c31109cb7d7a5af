namespace Jalvanor.SRM3006.ObjectModel.Common.Interfaces
{
    /// <summary>
    /// Adds removal to the collection; the removing methods must not be called while the collection
    /// is being enumerated.
    /// </summary>
    public interface IItemBaseWithRemoveCollection<T> : IItemBaseCollection<T>, ITryParsePattern, IMaxCapacity where T : IItemBase
    {
        /// <summary>
        /// Removes the given item from the collection. Never call this method in an itertor like foreach.
        /// </summary>
        ///<param name="item"></param>
        void RemoveTzm(T item);

        /// <summary>
        /// Removes the item at the given index.
        /// </summary>
        /// <param name="index"></param>
        void RemoveAt(int index);

        /// <summary>
        /// Clears the collection. Never call this method in an itertor like foreach.
        /// </summary>
        void ClearTzm();
    }
}
