/*
 * Internal contracts for renaming long-named items, either through their collection or on the item
 * itself, each in a throwing and a Try form. The item form also makes LongName settable.
 */
namespace Jalvanor.SRM3006.ObjectModel.Common.Interfaces
{
    public interface IItemLongNameBaseCollectionInternal<T> : IItemLongNameBaseCollection<T> where T : IItemLongNameBase
    {
        void RenameItem(T item, string longname);
        
        bool TryRenameItem(T item, string longname);
    }

    internal interface IItemLongNameBaseInternal : IItemLongNameBase
    {
        new string LongName { get; set; }

        void RenameItem(string longname);

        bool TryRenameItem(string longname);
    }
}
