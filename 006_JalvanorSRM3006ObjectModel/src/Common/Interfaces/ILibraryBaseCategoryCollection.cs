namespace Jalvanor.SRM3006.ObjectModel.Common.Interfaces
{
    /// <summary>
    /// Both methods add an item at the end of the collection and return it.
    /// </summary>
    public interface ILibraryBaseCategoryCollection<T> : IItemBaseCollection<T> where T : IItemBase
    {
        /// <summary>
        /// Adds a new antenna at the end of the collection and returns it.
        /// </summary>
        /// <returns></returns>
        T AddNew();

        /// <summary>
        /// Adds a new antenna at the end of the collection and returns it.
        /// </summary>
        /// <returns></returns>
        T AddNewJalvanorDirectional();
    }
}
